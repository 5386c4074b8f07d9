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
		public static T Instantiate<T>(T original) where T : Object => (T)World.Clone(original, null, false, default, default);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)World.Clone(original, null, true, position, rotation);

		public static void Destroy(Object obj) { if (obj) World.pendingDestroy.Add(obj); }
		public static void DestroyImmediate(Object obj) => World.DestroyNow(obj);
		/// <summary>
		/// allowDestroyingAssets is ignored. Both overloads destroy at once. Unity refuses to
		/// destroy an asset unless this flag is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => World.DestroyNow(obj);
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}
		public static T FindObjectOfType<T>() where T : Object => World.ActiveObjects(typeof(T)).Cast<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => World.ActiveObjects(typeof(T)).Cast<T>().ToArray();
	}

	public enum HideFlags { None = 0, DontSave = 52 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true, template, placeholder, keep, closed;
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
		public bool CompareTag(string t) => tag == t;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => !destroyed && !template && selfActive && (tr.parent == null || tr.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (selfActive == value || destroyed) return;
			bool was = activeInHierarchy;
			selfActive = value;
			World.ActiveChanged(this, was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		internal Component AddComponent(Type type) => World.Add(this, type);

		internal Component GetComponent(Type type)
		{
			foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return placeholder && !closed && World.Concrete(type) ? World.Made(this, type) : null;
		}
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		internal Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
		public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();

		internal Component GetComponentInChildren(Type type, bool includeInactive)
		{
			foreach (var t in tr.SelfAndDescendants())
				if (includeInactive || t.gameObject.activeInHierarchy)
					foreach (var c in t.gameObject.components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return placeholder && !closed && World.Concrete(type) ? World.Made(this, type) : null;
		}
		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T), false);
		internal Component[] GetComponentsInChildren(Type type, bool includeInactive) =>
			tr.SelfAndDescendants().Where(t => includeInactive || t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.GetComponents(type)).ToArray();
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		internal Component GetComponentInParent(Type type)
		{
			for (var t = tr; t != null; t = t.parent)
				foreach (var c in t.gameObject.components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return placeholder && !closed && World.Concrete(type) ? World.Made(this, type) : null;
		}
		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));

		public void SendMessage(string method) => SendMessage(method, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string method, object value) => SendMessage(method, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			if (!World.Send(this, method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			foreach (var t in tr.SelfAndDescendants().ToList()) any |= World.Send(t.gameObject, method, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + method + " has no receiver! (" + name + ")");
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

		public T GetComponent<T>() => go.GetComponent<T>();
		public Component[] GetComponents(Type type) => go.GetComponents(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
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
		internal bool isActiveAndEnabled => on && go != null && go.activeInHierarchy;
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
		public void StopCoroutine(string methodName) => Coroutines.Stop(this, c => c.method == methodName);
		public void StopAllCoroutines() => Coroutines.Stop(this, c => true);

		public void Invoke(string methodName, float time) => Coroutines.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Coroutines.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Coroutines.invokes.RemoveAll(i => i.owner == this);
		public void CancelInvoke(string methodName) => Coroutines.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		public bool IsInvoking(string methodName) => Coroutines.invokes.Any(i => i.owner == this && i.method == methodName);

		public static void print(object message) => Debug.Log(message);
	}

	// script attributes: they only mark fields and classes
	public sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// The bounds are dropped. Unity's RangeAttribute keeps them in its public min and max
		/// fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}
}
