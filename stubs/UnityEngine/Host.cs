// Stands in for the Unity engine: the frame loop (Host), Time, Debug, coroutines, invokes and the object world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	// The host's handle on the stand-in engine (not part of the engine's own API).
	public static class Host
	{
		public static string DataPath { get; set; } = FindSrc();
		public static string PersistentDataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-persistent");
		public static Action<string> SceneBuilder { get; set; }
		static volatile bool quitting;
		public static bool Quitting => quitting;
		/// Where Debug output goes (default: standard error).
		public static Action<LogType, string> Log { get; set; } = (type, text) => Console.Error.WriteLine((type == LogType.Log ? "" : "[" + type + "] ") + text);

		static string FindSrc()
		{
			for (var d = new System.IO.DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (System.IO.File.Exists(System.IO.Path.Combine(d.FullName, "src", "Game.csproj"))) return System.IO.Path.Combine(d.FullName, "src");
			return System.IO.Directory.GetCurrentDirectory();
		}

		/// One frame: Start, FixedUpdate, Update, the components' step (animations, agents), invokes, coroutines, LateUpdate, end of frame, destroys, level load.
		public static void Step()
		{
			Time.Advance();
			World.Starts();
			// FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
			// per frame to keep steps of fixedDeltaTime.
			World.Broadcast("FixedUpdate");
			World.Broadcast("Update");
			World.Tick();
			Coroutines.RunInvokes();
			Coroutines.Run(false);
			World.Broadcast("LateUpdate");
			Coroutines.Run(true);
			World.EndOfFrame();
		}

		/// Frames in real time until Quit.
		public static void Run()
		{
			quitting = false;
			var clock = Stopwatch.StartNew();
			long frame = 0;
			while (!Quitting)
			{
				Step();
				frame++;
				long wait = (long)(frame * 1000 / 30.0) - clock.ElapsedMilliseconds;
				if (wait > 0) System.Threading.Thread.Sleep((int)wait);
			}
		}

		public static void Quit() => quitting = true;

		/// The app loses (false) or gets back (true) the focus, as when the player goes to another app (a share app)
		/// and comes back: OnApplicationFocus to the scene's scripts.
		public static void ApplicationFocus(bool focus)
		{
			foreach (var g in World.all.ToArray())
				if (!g.destroyed && g.activeInHierarchy) World.Send(g, "OnApplicationFocus", focus);
		}

		/// A blank root of the scene (its objects have no saved layout here): on it and its children, a missing
		/// child or component asked for is made, as on a placeholder prefab's copy.
		public static GameObject Blank(string name)
		{
			var g = new GameObject(name, false, true);
			World.all.Add(g);
			return g;
		}

		/// Destroys every object, stops every coroutine and invoke, and sets time back to zero.
		public static void Reset()
		{
			foreach (var g in World.all.ToList()) if (g.transform.par == null) World.DestroyNow(g);
			World.all.Clear();
			World.pendingDestroy.Clear();
			Coroutines.running.Clear();
			Coroutines.invokes.Clear();
			Application.Reset();
			Resources.Reset();
			Time.Reset();
			quitting = false;
		}
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static float scale = 1;
		internal const float Frame = 1f / 30f;
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>
		/// deltaTime is always a thirtieth of a second times timeScale, however long the frame
		/// really took, while Unity measures each frame; time adds up these fixed steps, so after
		/// 30 frames at scale 1 it reads 1.
		/// </summary>
		public static float deltaTime => Frame * scale;
		public static float unscaledDeltaTime => Frame;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get => scale; set => scale = Math.Max(0, value); }
		public static int frameCount { get; private set; }
		public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
		internal static void Advance() { frameCount++; time += deltaTime; unscaledTime += Frame; }
		internal static void Reset() { time = unscaledTime = 0; frameCount = 0; scale = 1; }
	}

	public enum LogType { Error, Warning, Log, Exception }

	public static class Debug
	{
		internal static void Write(LogType type, string text) => Host.Log?.Invoke(type, text);
		public static void Log(object message) => Write(LogType.Log, message?.ToString() ?? "Null");
		public static void LogWarning(object message) => Write(LogType.Warning, message?.ToString() ?? "Null");
		public static void LogError(object message) => Write(LogType.Error, message?.ToString() ?? "Null");
		internal static void LogException(Exception e) => Write(LogType.Exception, e.ToString());
		/// <summary>
		/// Draws nothing, while Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal bool done;
		internal object wait;
		internal int frame;
		internal float until;
	}

	static class Coroutines
	{
		internal static readonly List<Coroutine> running = new List<Coroutine>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal class PendingInvoke { public MonoBehaviour owner; public string method; public float time, repeat; }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, method = method };
			running.Add(c);
			Resume(c);
			return c;
		}

		static void Resume(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { c.done = true; Debug.LogException(e); return; }
			object y = c.routine.Current;
			c.frame = Time.frameCount;
			if (y is IEnumerator nested) y = Start(c.owner, nested, null);
			else if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
			c.wait = y;
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			switch (c.wait)
			{
				case WaitForEndOfFrame _: return endOfFrame;
				case WaitForSeconds _: return !endOfFrame && Time.time >= c.until && Time.frameCount > c.frame;
				case Coroutine n: return n.done;
				case WWW w: return w.isDone;
				case AsyncOperation a: return a.isDone;
				// A WaitForFixedUpdate also ends up here and resumes at the next frame's pass
				// after Update, while Unity resumes it right after the next FixedUpdate.
				default: return !endOfFrame && Time.frameCount > c.frame;
			}
		}

		internal static void Run(bool endOfFrame)
		{
			foreach (var c in running.ToArray())
			{
				if (c.done) continue;
				if (c.owner == null) { c.done = true; continue; }
				if (Ready(c, endOfFrame)) Resume(c);
			}
			running.RemoveAll(c => c.done);
		}

		internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (var c in running) if (c.owner == owner && which(c)) c.done = true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
			invokes.Add(new PendingInvoke { owner = owner, method = method, time = Time.time + time, repeat = repeat });

		internal static void RunInvokes()
		{
			foreach (var i in invokes.ToArray())
			{
				if (i.owner == null) { invokes.Remove(i); continue; }
				if (Time.time < i.time || !i.owner.gameObject.activeInHierarchy) continue;
				if (i.repeat >= 0) i.time += Math.Max(i.repeat, Time.deltaTime); else invokes.Remove(i);
				World.Call(i.owner, i.method, false);
			}
		}
	}

	// the objects alive in the stand-in, their life cycle and messages
	static class World
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static GameObject constructing;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly HashSet<Type> wiring = new HashSet<Type>();

		internal static bool Concrete(Type t) => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters
			&& t != typeof(Transform) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);

		// args: 0 = no parameter, 1 = one, -1 = none or one
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			var key = (type, name, args);
			if (methods.TryGetValue(key, out var m)) return m;
			for (var t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = mi.GetParameters().Length;
					if (mi.Name == name && !mi.ContainsGenericParameters && (n == args || (args < 0 && n <= 1))) { m = mi; break; }
				}
			return methods[key] = m;
		}

		internal static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		// calls a message method with no parameter; an IEnumerator result runs as a coroutine
		internal static void Call(MonoBehaviour mb, string name, bool coroutine = true)
		{
			var m = FindMethod(mb.GetType(), name, 0);
			if (m == null) return;
			var r = Invoke(mb, m, null);
			if (coroutine && r is IEnumerator e) Coroutines.Start(mb, e, name);
		}

		// arg (an animation event's): the argument for the receiver's parameter type
		internal static bool Send(GameObject go, string name, object value, Func<Type, object> arg = null)
		{
			if (go == null || !go.activeInHierarchy) return false;
			bool found = false;
			foreach (var c in go.components.ToArray())
			{
				if (c.destroyed || c is not MonoBehaviour mb) continue;
				var m = FindMethod(mb.GetType(), name, value != null ? 1 : 0) ?? FindMethod(mb.GetType(), name, -1);
				if (m == null) continue;
				found = true;
				var ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1) args = new[] { arg != null ? arg(ps[0].ParameterType) : value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
				if (Invoke(mb, m, args) is IEnumerator e) Coroutines.Start(mb, e, name);
			}
			return found;
		}

		static IEnumerable<MonoBehaviour> Running() =>
			all.ToArray().Where(g => !g.destroyed && g.activeInHierarchy)
				.SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().Where(b => !b.destroyed && b.on);

		internal static void Starts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				var todo = Running().Where(b => !b.started).ToList();
				if (todo.Count == 0) break;
				foreach (var b in todo)
					if (!b.started && !b.destroyed && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
			}
		}

		internal static void Broadcast(string name)
		{
			foreach (var b in Running().ToList())
				if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, name, false);
		}

		internal static void Tick()
		{
			foreach (var g in all.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (var c in g.components.ToArray()) if (!c.destroyed && !(c is Behaviour b && !b.on)) c.Tick();
		}

		internal static void EndOfFrame()
		{
			foreach (var o in pendingDestroy.ToArray()) { pendingDestroy.Remove(o); DestroyNow(o); }
			Application.EndOfFrame();
			all.RemoveAll(g => g.destroyed);
		}

		internal static IEnumerable<Object> ActiveObjects(Type type)
		{
			foreach (var g in all.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) yield return g;
				foreach (var c in g.components) if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- adding components ----

		internal static Component NewComponent(Type type, GameObject go)
		{
			var before = constructing;
			constructing = go;
			try { var c = (Component)Object.Make(type); c.go = go; return c; }
			finally { constructing = before; }
		}

		// a component a blank layout makes on demand while a component wakes up wakes up after it, as a
		// prefab's children do after its root
		static int waking;
		static readonly List<MonoBehaviour> later = new List<MonoBehaviour>();
		internal static Component Made(GameObject go, Type type) => Add(go, type, true, waking > 0);

		internal static Component Add(GameObject go, Type type, bool wire = true, bool defer = false)
		{
			if (go.destroyed) return null;
			if (type == typeof(Transform)) return go.transform;
			if (!Concrete(type)) { Debug.LogError("AddComponent: cannot add " + type); return null; }
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.type != null && !go.components.Any(c => !c.destroyed && rc.type.IsInstanceOfType(c)) && Concrete(rc.type)) Add(go, rc.type);
			var comp = NewComponent(type, go);
			go.components.Add(comp);
			FillSerialized(comp);
			int slot = later.Count;
			waking++;
			// Unity never fills a null reference field by itself; this stub does so on placeholder
			// objects, binding a GameObject, Transform or component field to a match on the object
			// or above it, or to a blank child named after the field.
			try { if (go.placeholder && wire) Wire(comp); }
			finally { waking--; }
			if (comp is MonoBehaviour mb)
			{
				if (defer) later.Insert(Math.Min(slot, later.Count), mb);
				else if (go.activeInHierarchy) Awaken(mb);
			}
			WakeLater();
			return comp;
		}

		internal static IEnumerable<FieldInfo> OwnFields(Type type)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static bool Serialized(FieldInfo f) =>
			(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !f.IsLiteral;

		static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

		// as the Inspector leaves them: empty lists and arrays, "" for strings
		static void FillSerialized(Component comp)
		{
			foreach (var f in OwnFields(comp.GetType()))
			{
				if (!Serialized(f) || f.GetValue(comp) != null) continue;
				var t = f.FieldType;
				if (t == typeof(string)) f.SetValue(comp, "");
				else if (t.IsArray) f.SetValue(comp, Array.CreateInstance(t.GetElementType(), 0));
				else if (IsList(t)) f.SetValue(comp, Activator.CreateInstance(t));
			}
		}

		// on a blank layout, an Inspector reference points at a component of its type on the object or above it,
		// else at a blank child named after the field
		internal static void Wire(Component comp)
		{
			if (comp == null) return;
			var type = comp.GetType();
			if (!wiring.Add(type)) return;
			try
			{
				foreach (var f in OwnFields(type))
				{
					var t = f.FieldType;
					if (!Serialized(f) || f.IsDefined(typeof(HideInInspector), true) || f.GetValue(comp) != null) continue;
					if (t != typeof(GameObject) && t != typeof(Transform) && !Concrete(t)) continue;
					if (Concrete(t))
					{
						Component above = null;
						for (var p = comp.transform; p != null && above == null; p = p.par)
							above = p.gameObject.components.FirstOrDefault(c => c != comp && !c.destroyed && t.IsInstanceOfType(c));
						if (above != null) { f.SetValue(comp, above); continue; }
						if (wiring.Contains(t)) continue;
					}
					var child = comp.transform.Find(f.Name);
					if (child == null) continue;
					object v = t == typeof(GameObject) ? child.gameObject : t == typeof(Transform) ? child : child.gameObject.GetComponent(t);
					f.SetValue(comp, v);
				}
			}
			finally { wiring.Remove(type); }
		}

		internal static Transform PlaceholderChild(Transform parent, string name)
		{
			var g = new GameObject(name, false, true) { layer = parent.gameObject.layer };
			all.Add(g);
			g.transform.par = parent;
			parent.kids.Add(g.transform);
			return g.transform;
		}

		// ---- life cycle ----

		internal static void Awaken(MonoBehaviour mb)
		{
			waking++;
			try
			{
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
				if (mb.on && !mb.enabledCalled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.enabledCalled = true; Call(mb, "OnEnable"); }
			}
			finally { waking--; }
			WakeLater();
		}

		static void WakeLater()
		{
			while (waking == 0 && later.Count > 0)
			{
				var next = later[0];
				later.RemoveAt(0);
				if (!next.destroyed && next.gameObject.activeInHierarchy) Awaken(next);
			}
		}

		static void Disable(MonoBehaviour mb)
		{
			if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable", false); }
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			if (go == null || go.activeInHierarchy == was) return;
			var list = go.transform.SelfAndDescendants().ToList();
			foreach (var t in list)
				foreach (var c in t.gameObject.components.ToArray())
				{
					if (!was && c is Animation a && !a.destroyed && a.on && t.gameObject.activeInHierarchy) a.Enabled();
					if (c.destroyed || c is not MonoBehaviour mb) continue;
					if (!was) { if (t.gameObject.activeInHierarchy) Awaken(mb); }
					else { Disable(mb); Coroutines.Stop(mb, _ => true); }
				}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b is Animation a && a.on) a.Enabled();
			if (b is not MonoBehaviour mb) return;
			if (mb.on) Awaken(mb); else Disable(mb);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				var list = go.transform.SelfAndDescendants().ToList();
				var comps = list.SelectMany(t => t.gameObject.components.ToArray()).Where(c => !c.destroyed).ToList();
				foreach (var c in comps) if (c is MonoBehaviour mb) Disable(mb);
				foreach (var c in comps) if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy", false);
				foreach (var c in comps) Forget(c);
				foreach (var t in list) t.gameObject.destroyed = true;
				go.transform.par?.kids.Remove(go.transform);
				go.transform.par = null;
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb) { Disable(mb); if (mb.awoken) Call(mb, "OnDestroy", false); }
				Forget(c);
				c.gameObject?.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb)
			{
				Coroutines.Stop(mb, _ => true);
				Coroutines.invokes.RemoveAll(i => i.owner == mb);
			}
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Transform parent, bool pose, Vector3 pos, Quaternion rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) { var a = original.Copy(); a.name = original.name + "(Clone)"; return a; }
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var root = CloneTree(src, parent, map);
			root.name = src.name + "(Clone)";
			if (pose) { root.transform.position = pos; root.transform.rotation = rot; }
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && from is not Transform) CopyFields(from, (Component)pair.Value, map);
			ActiveChanged(root, false);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject g, Transform parent, Dictionary<object, object> map)
		{
			var c = new GameObject(g.name, false, g.placeholder) { layer = g.layer, tag = g.tag, closed = g.closed };
			c.selfActive = g.selfActive;
			all.Add(c);
			map[g] = c;
			map[g.transform] = c.transform;
			var t = c.transform;
			t.localPosition = g.transform.localPosition; t.localRotation = g.transform.localRotation; t.localScale = g.transform.localScale;
			t.par = parent;
			parent?.kids.Add(t);
			foreach (var comp in g.components)
				if (!comp.destroyed && comp is not Transform)
				{
					var nc = NewComponent(comp.GetType(), c);
					c.components.Add(nc);
					map[comp] = nc;
				}
			foreach (var k in g.transform.kids.ToArray()) if (!k.destroyed) CloneTree(k.gameObject, t, map);
			return c;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).on = b.on;
			// Every own instance field is copied, private non-serialized ones and dictionaries
			// included, while Unity's Instantiate carries over only serialized fields and leaves
			// the rest at their initial values.
			foreach (var f in OwnFields(from.GetType()))
			{
				if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
				f.SetValue(to, CopyValue(f.GetValue(from), map));
			}
		}

		// references into the copied tree follow the copy; lists, arrays and serializable data are copied
		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out var m)) return m;
			var t = v.GetType();
			if (v is Object || v is string || t.IsValueType || v is Delegate || v is Type) return v;
			// Unity serializes no multi-dimensional array: the copy has a fresh one of the same shape
			if (v is Array md && md.Rank > 1) return Array.CreateInstance(t.GetElementType(), Enumerable.Range(0, md.Rank).Select(md.GetLength).ToArray());
			if (v is Array arr)
			{
				var na = Array.CreateInstance(t.GetElementType(), arr.Length);
				map[v] = na;
				for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), map), i);
				return na;
			}
			if (IsList(t))
			{
				var nl = (IList)Activator.CreateInstance(t);
				map[v] = nl;
				foreach (var e in (IList)v) nl.Add(CopyValue(e, map));
				return nl;
			}
			if (v is IDictionary d && t.IsGenericType && t.GetConstructor(Type.EmptyTypes) != null)
			{
				var nd = (IDictionary)Activator.CreateInstance(t);
				map[v] = nd;
				foreach (DictionaryEntry e in d) nd[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
				return nd;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
			{
				var n = RuntimeHelpers.GetUninitializedObject(t);
				map[v] = n;
				for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
					foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, CopyValue(f.GetValue(v), map));
				return n;
			}
			return v;
		}
	}
}
