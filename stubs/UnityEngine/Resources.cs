// Stands in for the Unity engine: Resources, ScriptableObject, TextAsset, Application, PlayerPrefs, Screen, Input, SystemInfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		internal static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Make(type);
	}

	public class TextAsset : Object
	{
		readonly byte[] data = new byte[0];
		internal TextAsset() { }
		internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }
		public string text => Encoding.UTF8.GetString(data);
	}

	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type type)
		{
			if (!loaded.TryGetValue((path, type), out var o) || o == null) loaded[(path, type)] = o = Find(path, type);
			return o;
		}
		/// <summary>
		/// This releases nothing here, and the cached entry in loaded stays.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }
		internal static void Reset() => loaded.Clear();
		/// <summary>
		/// The operation is done at once and nothing is unloaded.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };

		static readonly HashSet<string> building = new HashSet<string>();

		static Object Find(string path, Type type)
		{
			string file = Path.Combine(Host.DataPath, "Resources", path), name = Path.GetFileName(path);
			if (type.IsAssignableFrom(typeof(TextAsset)))
				foreach (var ext in new[] { ".xml", ".txt", ".bytes" })
					if (File.Exists(file + ext)) return new TextAsset(name, File.ReadAllBytes(file + ext));
			if (File.Exists(file + ".asset"))
			{
				var asset = FromText(name, File.ReadAllBytes(file + ".asset"));
				if (type.IsInstanceOfType(asset)) return asset;
			}
			var table = Path.Combine(Host.DataPath, "Resources", "prefabs.txt");
			if (File.Exists(table) && (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
			{
				var lines = File.ReadAllLines(table).Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
				string Key(string l) => l.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries)[0];
				if (lines.Any(l => Key(l) == path))
				{
					// the root's components first, then the child lines `<prefab>/<path> [<Component> [{json}]…] [inactive]`,
					// then the Inspector references, so they find those children
					var prefab = Template(name);
					building.Add(path);
					try
					{
						var values = new List<(GameObject go, object comp, JsonElement json)>();
						var added = Components(prefab, lines.Where(l => Key(l) == path), values);
						foreach (var l in lines.Where(l => Key(l).StartsWith(path + "/")))
						{
							var child = prefab.transform.Find(Key(l).Substring(path.Length + 1), true, true).gameObject;
							added.AddRange(Components(child, new[] { l }, values));
						}
						// the values once every child is there: a string for an object is a path below the prefab's root;
						// a JSON object with no component before it fills the fields of that name on the object's components
						var outer = pathRoot;
						pathRoot = prefab.transform;
						try
						{
							foreach (var (go, comp, json) in values)
								foreach (var target in comp != null ? new[] { comp } : go.components.Where(c => !(c is Transform)).ToArray<object>())
									Fill(target, json, false, comp != null);
						}
						finally { pathRoot = outer; }
						foreach (var c in added) World.Wire(c);
					}
					finally { building.Remove(path); }
					return type == typeof(Component) || !typeof(Component).IsAssignableFrom(type) ? prefab : prefab.GetComponent(type);
				}
			}
			// Unlike Unity, where Load gives null for a missing resource, this gives a blank
			// object of the asked type (null only for an abstract type that is not a GameObject,
			// component or ScriptableObject).
			return Blank(name, type);
		}

		static Transform pathRoot;

		// each word after the first names a component, a JSON object after it fills its fields by name,
		// `tag=<tag>` sets the object's tag, `closed` makes no blank children below the object and no missing component on it (a missing one is null);
		// `clip=<name>` adds a clip of that name to the object's Animation (the first is its default clip; a JSON object
		// after it fills the clip: its "events"); a last word `inactive` leaves the object inactive
		static List<Component> Components(GameObject go, IEnumerable<string> lines, List<(GameObject, object, JsonElement)> values)
		{
			var added = new List<Component>();
			foreach (var line in lines)
			{
				string rest = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries).Skip(1).FirstOrDefault() ?? "";
				object last = null;
				while (rest.Length > 0)
				{
					if (rest[0] == '{')
					{
						var bytes = Encoding.UTF8.GetBytes(rest);
						var reader = new Utf8JsonReader(bytes);
						using var doc = JsonDocument.ParseValue(ref reader);
						values.Add((go, last, doc.RootElement.Clone()));
						last = null;
						rest = rest.Substring(Encoding.UTF8.GetString(bytes, 0, (int)reader.BytesConsumed).Length).TrimStart();
						continue;
					}
					var parts = rest.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
					rest = parts.Length > 1 ? parts[1].TrimStart() : "";
					last = null;
					if (parts[0] == "inactive" && rest.Length == 0) { go.SetActive(false); break; }
					if (parts[0] == "closed") { go.closed = true; continue; }
					if (parts[0].StartsWith("tag=")) { go.tag = parts[0].Substring(4); continue; }
					if (parts[0].StartsWith("clip="))
					{
						var anim = (Animation)(go.GetComponents(typeof(Animation)).FirstOrDefault() ?? World.Add(go, typeof(Animation), false));
						var clip = new AnimationClip { name = parts[0].Substring(5) };
						anim.AddClip(clip, clip.name);
						if (anim.clip == null) anim.clip = clip;
						last = clip;
						continue;
					}
					var t = FindType(parts[0]);
					if (t == null) Debug.LogError("prefabs.txt: no component type " + parts[0]);
					else { added.Add(World.Add(go, t, false)); last = added[added.Count - 1]; }
				}
			}
			return added;
		}

		// fields by name (private ones too; else a settable property); an engine object inside is a path below the prefab being
		// built, the prefab of its "name", or a blank one of the field's type (or of its "type") with its "name"
		static void Fill(object target, JsonElement json, bool typed = true, bool loose = true)
		{
			var type = target.GetType();
			foreach (var p in json.EnumerateObject())
			{
				var f = type.GetField(p.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) ?? (loose ? type.GetFields().FirstOrDefault(x => string.Equals(x.Name, p.Name, StringComparison.OrdinalIgnoreCase)) : null);
				if (f != null && !f.IsStatic && !(typed && p.Name == "type")) f.SetValue(target, p.Value.Deserialize(f.FieldType, Json));
				else if (f == null && type.GetProperty(p.Name) is { CanWrite: true } w) w.SetValue(target, p.Value.Deserialize(w.PropertyType, Json));
			}
		}

		static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true, Converters = { new ObjectConverterFactory() } };

		sealed class ObjectConverterFactory : System.Text.Json.Serialization.JsonConverterFactory
		{
			public override bool CanConvert(Type t) => typeof(Object).IsAssignableFrom(t);
			public override System.Text.Json.Serialization.JsonConverter CreateConverter(Type t, JsonSerializerOptions o) =>
				(System.Text.Json.Serialization.JsonConverter)Activator.CreateInstance(typeof(ObjectConverter<>).MakeGenericType(t));
		}

		sealed class ObjectConverter<T> : System.Text.Json.Serialization.JsonConverter<T> where T : Object
		{
			public override T Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions o)
			{
				using var doc = JsonDocument.ParseValue(ref reader);
				var e = doc.RootElement;
				if (e.ValueKind == JsonValueKind.String && pathRoot != null)
				{
					var at = pathRoot.Find(e.GetString(), true, true);
					return (T)(Object)(t == typeof(GameObject) ? at.gameObject : t == typeof(Transform) ? at : at.gameObject.GetComponent(t));
				}
				if (e.ValueKind != JsonValueKind.Object) return null;
				if (e.TryGetProperty("type", out var tp) && FindType(tp.GetString()) is Type named && t.IsAssignableFrom(named)) t = named;
				var name = e.TryGetProperty("name", out var n) ? n.GetString() : "";
				// a GameObject or component by name is the prefab asset of that name, as an Inspector reference to a prefab is
				Object made = null;
				if ((t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) && !building.Contains(name) && Load(name) is GameObject asset)
					made = t == typeof(GameObject) ? asset : asset.GetComponent(t);
				made ??= Blank(name, t);
				if (made is ScriptableObject) Fill(made, e);
				return made as T;
			}
			public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions o) => throw new NotSupportedException();
		}

		// missing art: a blank object of the asked type
		internal static Object Blank(string name, Type type)
		{
			if (type == typeof(Object) || type == typeof(GameObject)) return Template(name);
			if (typeof(Component).IsAssignableFrom(type)) return Template(name).GetComponent(type);
			if (typeof(ScriptableObject).IsAssignableFrom(type)) { var so = ScriptableObject.CreateInstance(type); so.name = name; return so; }
			if (type.IsAbstract) return null;
			var o = (Object)Object.Make(type);
			o.name = name;
			return o;
		}

		static GameObject Template(string name)
		{
			var g = new GameObject(name, true, true);
			World.all.Add(g);
			return g;
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		// an engine object type (Component, ScriptableObject...) of the game, the engine or a stand-in, by name
		internal static Type FindType(string name)
		{
			if (name == null) return null;
			if (types.TryGetValue(name, out var found)) return found;
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
				foreach (var t in all)
					if ((t.FullName == name || t.Name == name) && typeof(Object).IsAssignableFrom(t)) return types[name] = t;
			}
			return null;
		}

		// a JSON object { "type": "<type>", "<public field>": value, ... } is a ScriptableObject with those fields,
		// or a blank object of another engine type (an AudioClip, a GameObject...); anything else is a TextAsset
		internal static Object FromText(string name, byte[] data)
		{
			int start = 0;
			while (start < data.Length && (char.IsWhiteSpace((char)data[start]) || data[start] == 0xEF || data[start] == 0xBB || data[start] == 0xBF)) start++;
			if (start < data.Length && data[start] == '{')
			{
				try
				{
					using var doc = JsonDocument.Parse(data.AsMemory(start));
					if (doc.RootElement.TryGetProperty("type", out var tp) && FindType(tp.GetString()) is Type type && typeof(Object).IsAssignableFrom(type))
					{
						if (!typeof(ScriptableObject).IsAssignableFrom(type)) return Blank(name, type);
						var so = ScriptableObject.CreateInstance(type);
						so.name = name;
						Fill(so, doc.RootElement);
						return so;
					}
				}
				catch (JsonException) { }
			}
			return new TextAsset(name, data);
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool isDone;
	}

	public enum RuntimePlatform { WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static readonly List<(string name, AsyncOperation op)> levels = new List<(string, AsyncOperation)>();
		/// <summary>
		/// The platform is always WindowsPlayer here, whatever machine runs the code.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
		public static string dataPath => Host.DataPath;
		public static string streamingAssetsPath => Path.Combine(Host.DataPath, "StreamingAssets");
		public static string persistentDataPath { get { Directory.CreateDirectory(Host.PersistentDataPath); return Host.PersistentDataPath; } }
		/// <summary>
		/// The network is always reported as reachable through a local area network.
		/// </summary>
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// This is always true, since the stub only stands in for a running player.
		/// </summary>
		public static bool isPlaying => true;
		/// <summary>
		/// The URL is only logged, not opened in a browser.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		public static void Quit() => Host.Quit();

		// the scene changes at the end of the frame: roots not kept go, then the host builds the scene
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			levels.Add((name, op));
			return op;
		}

		internal static void EndOfFrame()
		{
			while (levels.Count > 0)
			{
				var (name, op) = levels[0];
				levels.RemoveAt(0);
				foreach (var g in World.all.ToList())
					if (!g.destroyed && !g.template && !g.keep && g.transform.parent == null) World.DestroyNow(g);
				Host.SceneBuilder?.Invoke(name);
				op.isDone = true;
			}
		}

		internal static void Reset() => levels.Clear();
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string loadedFrom;
		static string File => Path.Combine(Host.PersistentDataPath, "PlayerPrefs.json");
		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null || loadedFrom != File)
				{
					loadedFrom = File;
					prefs = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}
		static string Get(string key, char kind) => Prefs.TryGetValue(key, out var v) && v.Length > 1 && v[0] == kind ? v.Substring(2) : null;
		/// <summary>
		/// Every Set writes the whole JSON file at once, unlike Unity, which writes preferences to
		/// disk on PlayerPrefs.Save or when the application quits.
		/// </summary>
		static void Set(string key, char kind, string value) { Prefs[key] = kind + ":" + value; Save(); }

		public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s) : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, 'f') is string s ? float.Parse(s, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
		public static void SetInt(string key, int value) => Set(key, 'i', value.ToString());
		public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, 's', value ?? "");
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		static void Save()
		{
			Directory.CreateDirectory(Host.PersistentDataPath);
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs));
		}
	}

	public enum ScreenOrientation { AutoRotation = 5 }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.AutoRotation;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static int sleepTimeout { get; set; } = -2;
	}

	public enum TouchPhase { Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { Escape = 27, Q = 113, F1 = 282, F2 = 283, F3 = 284, F4 = 285 }

	public static class Input
	{
		/// <summary>
		/// Input never reports anything here: the mouse stays at zero, there are no touches, and no
		/// button or key is ever down.
		/// </summary>
		public static Vector3 mousePosition => Vector3.zero;
		public static Touch[] touches => new Touch[0];
		public static int touchCount => 0;
		public static bool multiTouchEnabled { get; set; }
		public static bool GetMouseButton(int button) => false;
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
		public static bool GetKey(KeyCode key) => false;
		public static bool GetKeyDown(KeyCode key) => false;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// A fixed string stands for the device id here, the same on every machine, unlike Unity,
		/// which gives one per device.
		/// </summary>
		public static string deviceUniqueIdentifier => "0123456789abcdef0123456789abcdef";
		public static string deviceModel => "PC";
		public static string operatingSystem => Environment.OSVersion.ToString();
		/// <summary>
		/// This is always false here, unlike Unity, where it depends on the graphics device.
		/// </summary>
		public static bool supportsImageEffects => false;
	}
}
