// Stands in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";
		static int nextId;
		int id = ++nextId;

		public virtual string name { get => objName; set => objName = value ?? ""; }
		public HideFlags hideFlags { get; set; }
		public int GetInstanceID() => id;
		// an instance made without its constructors runs, as the engine makes them when a class has none without parameters
		internal static object Make(Type type)
		{
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null) return Activator.CreateInstance(type, true);
			var o = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			o.id = ++nextId;
			o.objName = "";
			if (o is Behaviour b) b.on = true;
			return o;
		}
		internal Object Copy() { var o = (Object)MemberwiseClone(); o.id = ++nextId; return o; }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static Object Instantiate(Object original) => World.Clone(original, null, false, default, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => World.Clone(original, null, true, position, rotation);
		public static Object Instantiate(Object original, Transform parent) => World.Clone(original, parent, false, default, default);
		public static T Instantiate<T>(T original) where T : Object => (T)World.Clone(original, null, false, default, default);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)World.Clone(original, null, true, position, rotation);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)World.Clone(original, parent, false, default, default);

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t) { if (obj) World.pendingDestroy.Add((obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) => World.DestroyNow(obj);
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => World.DestroyNow(obj);
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object[] FindObjectsOfType(Type type) => World.ActiveObjects(type).ToArray();
		public static T[] FindObjectsOfType<T>() where T : Object => World.ActiveObjects(typeof(T)).Cast<T>().ToArray();
	}

	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, template, placeholder, keep;
		Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components) : this(name, false, false)
		{
			World.all.Add(this);
			foreach (var t in components) AddComponent(t);
		}
		internal GameObject(string name, bool template, bool placeholder)
		{
			this.name = name; this.template = template; this.placeholder = placeholder;
			tr = (Transform)World.NewComponent(typeof(Transform), this);
			components.Add(tr);
		}

		public Transform transform => tr;
		public GameObject gameObject => this;
		public int layer { get; set; }
		public string tag { get; set; } = "Untagged";
		public bool isStatic { get; set; }
		public bool CompareTag(string t) => tag == t;
		public bool activeSelf => self;
		public bool activeInHierarchy => !destroyed && !template && self && (tr.parent == null || tr.parent.gameObject.activeInHierarchy);
		[Obsolete] public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool value)
		{
			if (self == value || destroyed) return;
			bool was = activeInHierarchy;
			self = value;
			World.ActiveChanged(this, was);
		}
		[Obsolete] public void SetActiveRecursively(bool state)
		{
			foreach (var t in tr.SelfAndDescendants().ToList()) t.gameObject.SetActive(state);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) => World.Add(this, type);

		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return placeholder && World.Concrete(type) ? World.Made(this, type) : null;
		}
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
		public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();

		public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			foreach (var t in tr.SelfAndDescendants())
				if (includeInactive || t.gameObject.activeInHierarchy)
					foreach (var c in t.gameObject.components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return placeholder && World.Concrete(type) ? World.Made(this, type) : null;
		}
		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T), false);
		public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) =>
			tr.SelfAndDescendants().Where(t => includeInactive || t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.GetComponents(type)).ToArray();
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		public Component GetComponentInParent(Type type)
		{
			for (var t = tr; t != null; t = t.parent)
				foreach (var c in t.gameObject.components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return placeholder && World.Concrete(type) ? World.Made(this, type) : null;
		}
		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
		public T[] GetComponentsInParent<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			for (var t = tr; t != null; t = t.parent) list.AddRange(t.gameObject.GetComponents<T>());
			return list.ToArray();
		}

		public void SendMessage(string method) => SendMessage(method, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string method, object value) => SendMessage(method, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			if (!World.Send(this, method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}
		public void BroadcastMessage(string method) => BroadcastMessage(method, null, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string method, object value) => BroadcastMessage(method, value, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string method, SendMessageOptions options) => BroadcastMessage(method, null, options);
		public void BroadcastMessage(string method, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (var t in tr.SelfAndDescendants().ToList()) any |= World.Send(t.gameObject, method, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + method + " has no receiver! (" + name + ")");
		}
		public void SendMessageUpwards(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			for (var t = tr; t != null; t = t.parent) any |= World.Send(t.gameObject, method, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessageUpwards " + method + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			bool path = name.Contains('/'), rooted = name.StartsWith("/");
			foreach (var go in World.all.ToList())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (!path) { if (go.name == name) return go; continue; }
				if (rooted && go.tr.parent != null) continue;
				var parts = name.Trim('/').Split('/');
				if (go.name != parts[0]) continue;
				var t = parts.Length == 1 ? go.tr : go.tr.Find(string.Join("/", parts.Skip(1)), false);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => World.all.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => World.all.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == tag).ToArray();
		public static GameObject CreatePrimitive(PrimitiveType type) => new GameObject(type.ToString());
	}

	public class Component : Object
	{
		internal GameObject go;
		protected Component() { go = World.constructing; }
		internal virtual void Tick() { }

		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go?.name; set { if (go != null) go.name = value; } }
		public string tag { get => go.tag; set => go.tag = value; }
		public bool CompareTag(string t) => go.tag == t;
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();

		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(string type) => go.GetComponent(type);
		public Component[] GetComponents(Type type) => go.GetComponents(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public Component GetComponentInChildren(Type type) => go.GetComponentInChildren(type);
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => go.GetComponentsInChildren(type, includeInactive);
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
		public Component GetComponentInParent(Type type) => go.GetComponentInParent(type);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public T[] GetComponentsInParent<T>(bool includeInactive = false) => go.GetComponentsInParent<T>(includeInactive);

		public void SendMessage(string method) => go.SendMessage(method);
		public void SendMessage(string method, object value) => go.SendMessage(method, value);
		public void SendMessage(string method, SendMessageOptions options) => go.SendMessage(method, options);
		public void SendMessage(string method, object value, SendMessageOptions options) => go.SendMessage(method, value, options);
		public void BroadcastMessage(string method) => go.BroadcastMessage(method);
		public void BroadcastMessage(string method, object value) => go.BroadcastMessage(method, value);
		public void BroadcastMessage(string method, SendMessageOptions options) => go.BroadcastMessage(method, options);
		public void BroadcastMessage(string method, object value, SendMessageOptions options) => go.BroadcastMessage(method, value, options);
		public void SendMessageUpwards(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessageUpwards(method, value, options);
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (go != null && !destroyed && go.activeInHierarchy) World.EnabledChanged(this);
			}
		}
		public bool isActiveAndEnabled => on && go != null && go.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enabledCalled, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = World.FindMethod(GetType(), methodName, value != null ? 1 : 0) ?? World.FindMethod(GetType(), methodName, -1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var args = m.GetParameters().Length == 1 ? new[] { value } : null;
			return Coroutines.Start(this, (IEnumerator)m.Invoke(this, args), methodName);
		}
		public void StopCoroutine(IEnumerator routine) => Coroutines.Stop(this, c => c.routine == routine);
		public void StopCoroutine(Coroutine routine) => Coroutines.Stop(this, c => c == routine);
		public void StopCoroutine(string methodName) => Coroutines.Stop(this, c => c.method == methodName);
		public void StopAllCoroutines() => Coroutines.Stop(this, c => true);

		public void Invoke(string methodName, float time) => Coroutines.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Coroutines.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Coroutines.invokes.RemoveAll(i => i.owner == this);
		public void CancelInvoke(string methodName) => Coroutines.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		public bool IsInvoking() => Coroutines.invokes.Any(i => i.owner == this);
		public bool IsInvoking(string methodName) => Coroutines.invokes.Any(i => i.owner == this && i.method == methodName);

		public static void print(object message) => Debug.Log(message);
		public bool useGUILayout { get; set; } = true;
	}

	// script attributes: they only mark fields and classes
	public sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
		public AddComponentMenu(string menuName, int order) { }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public readonly string tooltip;
		public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SpaceAttribute : Attribute
	{
		public SpaceAttribute() { }
		public SpaceAttribute(float height) { }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class MultilineAttribute : Attribute
	{
		public MultilineAttribute() { }
		public MultilineAttribute(int lines) { }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute() { }
		public TextAreaAttribute(int minLines, int maxLines) { }
	}
	[AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
