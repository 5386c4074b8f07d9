// Stands in for the Unity engine: rendering, audio, animation, physics, navigation and device types that keep plain state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// ---- rendering (nothing is drawn) ----

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader in this stub, unlike Unity, where Shader.Find returns null
		/// when no shader of that name exists.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
		/// <summary>
		/// This is always true here, while in Unity it depends on whether the graphics hardware can
		/// run the shader.
		/// </summary>
		public bool isSupported => true;
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		internal Material() { }
		public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
		public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
		T Get<T>(string key, T otherwise) => props.TryGetValue(key, out var v) && v is T t ? t : otherwise;
		public bool HasProperty(string propertyName) => props.ContainsKey(propertyName);
		public void SetFloat(string propertyName, float value) => props[propertyName] = value;
		public void SetColor(string propertyName, Color value) => props[propertyName] = value;
		Color GetColor(string propertyName) => Get(propertyName, Color.white);
		public void SetVector(string propertyName, Vector4 value) => props[propertyName] = value;
		public void SetTextureOffset(string propertyName, Vector2 offset) => props[propertyName + "_ST_offset"] = offset;
		Vector2 GetTextureOffset(string propertyName) => Get(propertyName + "_ST_offset", Vector2.zero);
		public void SetTextureScale(string propertyName, Vector2 scale) => props[propertyName + "_ST_scale"] = scale;
		Vector2 GetTextureScale(string propertyName) => Get(propertyName + "_ST_scale", Vector2.one);
	}

	public enum TextureFormat { RGB24 = 3 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		internal Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>
		/// ReadPixels and Apply do nothing here, so the texture's pixels never change, unlike
		/// Unity, which copies screen pixels in and uploads them to the GPU.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void Apply() { }
	}

	public class RenderTexture : Texture
	{
		internal RenderTexture() : this(2, 2, 0) { }
		internal RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		/// <summary>
		/// Every call makes a new texture and ReleaseTemporary does nothing, unlike Unity, which
		/// pools temporary render textures and reuses released ones.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) => new RenderTexture(width, height, depthBuffer);
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void BlitMultiTap(Texture source, RenderTexture dest, Material mat, params Vector2[] offsets) { }
	}

	public class Font : Object { }

	public class Renderer : Component
	{
		Material[] mats;
		public bool useLightProbes { get; set; }
		public Material[] materials { get => mats ??= new[] { new Material((Shader)null) { name = name } }; set => mats = value; }
		public Material material { get => materials.Length > 0 ? materials[0] : null; set => materials = new[] { value }; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		Dictionary<int, Vector3> points = new Dictionary<int, Vector3>();
		/// <summary>
		/// Any index is stored here, unlike Unity, which logs an error when the index is outside
		/// positionCount.
		/// </summary>
		public void SetPosition(int index, Vector3 position) => points[index] = position;
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
		public static Camera current => main;
		public float fieldOfView { get; set; } = 60;
		public float farClipPlane { get; set; } = 1000;
		/// <summary>
		/// This is always the identity matrix here, whatever the camera's transform, unlike Unity,
		/// which gives the camera's view matrix.
		/// </summary>
		public Matrix4x4 worldToCameraMatrix => Matrix4x4.identity;
		// plain projection: camera-local x/y offset by half the screen, z is the depth
		public Vector3 WorldToScreenPoint(Vector3 position) => transform.InverseTransformPoint(position) + new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.TransformPoint(position - new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
		public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
	}

	public static class GUI
	{
		/// <summary>
		/// This always gives false and draws nothing, unlike Unity, where it gives true in the
		/// frame the button is clicked.
		/// </summary>
		public static bool Button(Rect position, string text) => false;
	}
	public static class GUILayout
	{
		public static void Label(string text) { }
	}
	public sealed class GUISkin : ScriptableObject { }

	// ---- audio (plays nothing) ----

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Once a clip is set, isPlaying stays true until Stop, unlike Unity, where it turns false
		/// when the clip ends.
		/// </summary>
		public void Play() => isPlaying = clip != null;
		public void Stop() => isPlaying = false;
	}

	// ---- animation (keeps state, draws nothing) ----

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	// a curve without keys: straight, the value is the time
	[Serializable]
	public class AnimationCurve
	{
		public float Evaluate(float time) => time;
	}

	// a blank clip: no frames, only its events (as Unity stores them in the clip); it lasts until its last event
	public sealed class AnimationClip : Object
	{
		public AnimationEvent[] events = new AnimationEvent[0];
		public float length => events.Length > 0 ? events.Max(e => e.time) : 0;
		public void AddEvent(AnimationEvent evt) => events = events.Append(evt).ToArray();
	}

	// a clip's event: the function sent to the object's scripts when the clip passes its time, with the argument its parameter takes
	public sealed class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; } = "";
		public string stringParameter { get; set; } = "";
		public float floatParameter { get; set; }
		public int intParameter { get; set; }
		public Object objectReferenceParameter { get; set; }
		internal object Argument(Type t) => t == typeof(int) ? intParameter : t == typeof(float) ? floatParameter : t == typeof(string) ? stringParameter
			: t == typeof(AnimationEvent) ? this : t.IsInstanceOfType(objectReferenceParameter) ? objectReferenceParameter : t.IsValueType ? Activator.CreateInstance(t) : null;
	}

	[Serializable]
	public sealed class AnimationState
	{
		internal bool playing;
		internal AnimationClip clip;
		internal string name;
		internal float time;
		internal int next, plays, frame; // the next event to send; which play of the clip; the frame it was played in
		internal AnimationEvent[] events; // the clip's events in time order, as it was played
		public float length => clip?.length ?? 0;
		public float speed { get; set; } = 1;
		public WrapMode wrapMode { get; set; }
		public float normalizedTime { get => length > 0 ? time / length : 0; set => time = value * length; }
	}

	public sealed class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationClip main;
		public AnimationClip clip { get => main; set { main = value; if (value != null && State(value.name) == null) AddClip(value, value.name); } }
		// plays the default clip when the object is enabled (Unity's default is on; here a layout names it)
		public bool playAutomatically;

		AnimationState State(string name) => states.FirstOrDefault(s => s.name == name);
		// on a blank layout a missing clip is a blank one
		AnimationState Need(string name)
		{
			var s = State(name);
			if (s == null && gameObject != null && gameObject.placeholder) AddClip(new AnimationClip { name = name }, name);
			return State(name);
		}
		public AnimationState this[string name] => Need(name);
		public AnimationClip GetClip(string name) => Need(name)?.clip;
		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			states.Add(new AnimationState { clip = clip, name = newName });
		}
		public void RemoveClip(string clipName) => states.RemoveAll(s => s.name == clipName);
		public bool isPlaying => states.Any(s => s.playing);
		public bool IsPlaying(string name) => State(name)?.playing == true;
		public bool Play() => main != null && Play(main.name);
		public bool Play(string animation)
		{
			var s = Need(animation);
			if (s == null) return false;
			foreach (var o in states) o.playing = false;
			s.playing = true;
			s.time = 0;
			s.next = 0;
			s.plays++;
			s.frame = Time.frameCount;
			s.events = s.clip?.events.OrderBy(e => e.time).ToArray() ?? new AnimationEvent[0];
			return true;
		}
		/// <summary>
		/// This switches to the clip at once with no blend, unlike Unity, which fades the clips
		/// over a fade length (0.3 s by default).
		/// </summary>
		public void CrossFade(string animation) => Play(animation);
		public void Stop() { foreach (var s in states) { s.playing = false; s.time = 0; } }
		public void Rewind() { foreach (var s in states) s.time = 0; }
		/// <summary>
		/// This applies nothing to the object here, unlike Unity, where Sample poses the object at
		/// the current state's time.
		/// </summary>
		public void Sample() { }
		internal void Enabled() { if (playAutomatically) Play(); }

		// after the scripts' Update: the clip's time moves on from the frame after it was played (so the code that played it,
		// and the Start of objects made with it, run first), the events it passes are sent as SendMessage sends, a clip once
		// through ends
		internal override void Tick()
		{
			if (!isPlaying) return;
			foreach (var s in states.ToArray())
			{
				if (!s.playing || s.frame == Time.frameCount) continue;
				s.time += Time.deltaTime * s.speed;
				var events = s.events;
				for (int play = s.plays; s.playing && s.plays == play && s.next < events.Length && events[s.next].time <= s.time && gameObject.activeInHierarchy; )
				{
					var e = events[s.next++];
					if (!World.Send(gameObject, e.functionName, null, e.Argument))
						Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + s.name + "' has no receiver! (" + name + ")");
				}
				if (s.playing && s.next >= events.Length && s.time >= s.length && (s.wrapMode == WrapMode.Default || s.wrapMode == WrapMode.Once)) { s.playing = false; s.time = 0; }
			}
		}
	}

	public sealed class Animator : Behaviour { }

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public float time { get; set; }
		public void Play() => isPlaying = true;
		public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; }
	}

	// ---- physics (every cast hits nothing) ----

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}
	public class SphereCollider : Collider { }
	public class MeshCollider : Collider { }

	public struct Ray
	{
		internal Vector3 origin, direction;
		internal Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default; return false; }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) => new RaycastHit[0];
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) => new Collider[0];
	}

	// ---- navigation (straight lines) ----

	public enum ObstacleAvoidanceType { MedQualityObstacleAvoidance = 2, HighQualityObstacleAvoidance = 4 }

	public sealed class NavMeshAgent : Behaviour
	{
		bool moving;
		Vector3 target;
		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120;
		public float acceleration { get; set; } = 8;
		public float baseOffset { get; set; }
		public bool autoBraking { get; set; } = true;
		public int avoidancePriority { get; set; } = 50;
		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public Vector3 destination { get => target; set => SetDestination(value); }
		public bool SetDestination(Vector3 target) { this.target = target; moving = true; return true; }
		public void Stop() => moving = false;

		internal override void Tick()
		{
			if (!moving) return;
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			if (transform.position == target) moving = false;
		}
	}

	public sealed class NavMeshObstacle : Behaviour
	{
		public bool carving { get; set; }
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
	}

	public static class NavMesh
	{
		// the whole plane is walkable: the nearest point is the point itself
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition };
			return true;
		}
	}

	// ---- device ----

	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		/// <summary>
		/// No Java method runs here, and the call gives the default of T, unlike Unity, which calls
		/// into the Android Java side.
		/// </summary>
		public T Call<T>(string methodName, params object[] args) => default;
		/// <summary>
		/// Reading an AndroidJavaObject field gives a new object named after the field, and any
		/// other type gives its default, unlike Unity, which reads the Java static field.
		/// </summary>
		public T GetStatic<T>(string fieldName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default;
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public enum FullScreenMovieControlMode { Hidden = 3 }

	public static class Handheld
	{
		/// <summary>
		/// This plays nothing and always gives true.
		/// </summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => true;
	}

	public static class Security
	{
		/// <summary>
		/// This contacts no server and always gives true.
		/// </summary>
		public static bool PrefetchSocketPolicy(string ip, int atPort, int timeout) => true;
	}
}

namespace UnityEngine.AI
{
	// The code names this namespace once (in a `using`); it needs one type to exist.
	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }
}
