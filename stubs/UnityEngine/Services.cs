// Stand-in for the rest of the Unity 4 engine the scripts call: time, input, camera, physics (box colliders,
// raycasts, triggers), blank placeholders for sprites/animators/audio, Resources, Application (scenes built
// by the host), PlayerPrefs (a file in the data folder), the phone SDK (AndroidJavaClass) and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Engine services driven by a host. The host methods on Input set state and then call
	/// PlayerLoop.Frame, and Time advances by a step the host gives. Physics and Camera.main search
	/// PlayerLoop.objects, while PlayerPrefs, Resources and WWW read a data folder, files and HTTP.
	/// </summary>
	public enum KeyCode { None, A, E, Q, R, W, Escape }
	public enum EventType { MouseDown, MouseUp, Repaint, Layout }
	public enum RuntimePlatform { WindowsPlayer, Android }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		/// <summary>
		/// Unity reads the real clock here; this grows only by the dt the host passes to Advance,
		/// without the timeScale factor.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; } = 1;
		internal static void Reset() { deltaTime = time = realtimeSinceStartup = 0; timeScale = 1; }
		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
	}

	public static class Input
	{
		static bool down, up, nextDown;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Event guiEvent;
		internal static string guiClick;
		public static Vector3 mousePosition { get; set; }
		/// <summary>
		/// Unity reports every mouse button; here only button 0 ever reads as pressed or released.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		// Host side: each runs the frames the input takes. A press reaches OnGUI first, as an event
		// (with its click count, 2 for the second click of a double-click), and Input in the next frame.
		public static void PressMouse(Vector3 screenPos, int clickCount = 1)
		{
			mousePosition = screenPos;
			guiEvent = new Event { type = EventType.MouseDown, clickCount = clickCount };
			nextDown = true;
			PlayerLoop.Frame();
			PlayerLoop.Frame();
		}
		public static void MoveMouse(Vector3 screenPos) { mousePosition = screenPos; PlayerLoop.Frame(); }
		public static void ReleaseMouse(Vector3 screenPos) { mousePosition = screenPos; up = true; PlayerLoop.Frame(); }
		public static void PressKey(KeyCode key) { keys.Add(key); PlayerLoop.Frame(); }
		public static void ClickGUIButton(string text) { guiClick = text; guiEvent = new Event { type = EventType.MouseUp }; PlayerLoop.Frame(); }

		internal static void Reset() { down = up = nextDown = false; keys.Clear(); guiEvent = null; guiClick = null; }
		internal static void BeginFrame() { if (guiEvent == null && nextDown) { down = true; nextDown = false; } }
		internal static void EndFrame() { down = up = false; keys.Clear(); guiEvent = null; guiClick = null; }
	}

	public class Event
	{
		public static Event current { get; internal set; }
		public EventType type { get; internal set; }
		public int clickCount { get; internal set; }
		public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp; } }
	}

	public static class GUI
	{
		/// <summary>
		/// Unity hit-tests position against the pointer; here position is ignored. A button fires
		/// when its text matches the one the host clicked, on that frame's MouseUp event.
		/// </summary>
		public static bool Button(Rect position, string text) { return Input.guiClick == text && Event.current.type == EventType.MouseUp; }
	}

	public static class Screen
	{
		/// <summary>
		/// Unity gives the real window size; here it is fixed at 960 by 640 pixels.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	// Orthographic, looking down +z; Screen.height pixels span 2 * orthographicSize world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main
		{
			get { return PlayerLoop.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
		float Unit { get { return orthographicSize * 2 / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Unit, c.y + (p.y - Screen.height / 2f) * Unit, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / Unit + Screen.width / 2f, (w.y - c.y) / Unit + Screen.height / 2f, w.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1)); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual bool Contains(Vector3 p) { return false; }
		internal virtual bool Overlaps(Collider other) { return false; }
	}

	// Boxes are tested in the x-y plane (the game is 2D), centred on the object's position.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		Vector3 Min { get { return transform.position + center - size / 2; } }
		Vector3 Max { get { return transform.position + center + size / 2; } }
		internal override bool Contains(Vector3 p) { return p.x >= Min.x && p.x <= Max.x && p.y >= Min.y && p.y <= Max.y; }
		internal override bool Overlaps(Collider other)
		{
			var b = other as BoxCollider;
			return b != null && Min.x <= b.Max.x && b.Min.x <= Max.x && Min.y <= b.Max.y && b.Min.y <= Max.y;
		}
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static IEnumerable<Collider> Live() { return PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, ~(1 << 2)); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			Collider hit = Live().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Contains(ray.origin))
				.Select(c => new { c, d = c.transform.position.z - ray.origin.z }).Where(x => x.d >= 0 && x.d <= distance)
				.OrderBy(x => x.d).Select(x => x.c).FirstOrDefault();
			hitInfo = new RaycastHit { collider = hit };
			return hit != null;
		}

		// Trigger overlaps send OnTriggerEnter/OnTriggerExit(Collider other) to both objects.
		internal static void Triggers()
		{
			Collider[] all = Live().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all.Where(c => c.isTrigger))
				foreach (Collider b in all)
					if (a != b && !now.Contains((b, a)) && a.Overlaps(b)) now.Add((a, b));
			foreach (var p in now.Where(p => !touching.Contains(p)).ToArray()) Send(p, "OnTriggerEnter");
			foreach (var p in touching.Where(p => !now.Contains(p)).ToArray()) Send(p, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}
		static void Send((Collider a, Collider b) p, string message)
		{
			if (p.a != null) p.a.gameObject.SendMessage(message, p.b, SendMessageOptions.DontRequireReceiver);
			if (p.b != null && p.a != null) p.b.gameObject.SendMessage(message, p.a, SendMessageOptions.DontRequireReceiver);
		}
	}

	// Blank art: a sprite is a name and a size in world units.
	public class Sprite : Object
	{
		public Vector2 size;
		public Sprite(string name, float width = 1, float height = 1) { this.name = name; size = new Vector2(width, height); }
	}

	public class Renderer : Component
	{
		public virtual Bounds bounds { get { return new Bounds(); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public override Bounds bounds { get { return new Bounds { size = sprite == null ? Vector3.zero : (Vector3)sprite.size }; } }
	}

	public class Animator : Behaviour
	{
		public string lastTrigger;
		/// <summary>
		/// Unity sets the trigger parameter on the animator's controller; here the name is only
		/// recorded.
		/// </summary>
		public void SetTrigger(string name) { lastTrigger = name; }
	}

	// Blank sound: Play is counted, and a clip of no length is never playing.
	public class AudioSource : Behaviour
	{
		public int playCount;
		public bool isPlaying { get { return false; } }
		public void Play() { playCount++; }
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
		public static float volume { get; set; } = 1;
	}

	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>The data files: src/Assets/Resources, copied beside the build.</summary>
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");

		/// <summary>Host side: holds a prefab or sprite under its path. A prefab never runs; Instantiate copies it.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject go)
			{
				foreach (var o in go.Tree()) PlayerLoop.objects.Remove(o);
				go.asset = true;
				go.active = true;
			}
			assets[path] = asset;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (assets.TryGetValue(path, out Object a))
			{
				if (a is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance))
					return go.components.FirstOrDefault(systemTypeInstance.IsInstanceOfType);
				return systemTypeInstance.IsInstanceOfType(a) ? a : null;
			}
			string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault(f => !f.EndsWith(".cs")) : null;
			// Unity loads any asset type from Resources; a file found on disk here comes back only
			// as a TextAsset, and any other type gives null.
			if (file == null || !systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool isDone { get { return PlayerLoop.SceneLoaded(scene); } }
		internal override bool keepWaiting { get { return !isDone; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Unity reports the device it runs on; here it is always Android.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>Host side: set once a script called Quit.</summary>
		public static bool quit { get; internal set; }

		/// <summary>The data folder: setting SANGUO_DATA, else ./data; given with no trailing separator, as in Unity.</summary>
		public static string persistentDataPath
		{
			get
			{
				string dir = Path.GetFullPath(Environment.GetEnvironmentVariable("SANGUO_DATA") ?? "data");
				Directory.CreateDirectory(dir);
				return dir.TrimEnd('/');
			}
		}
		/// <summary>
		/// Unity's dataPath is the game's own data folder; here it is the same folder as
		/// persistentDataPath.
		/// </summary>
		public static string dataPath { get { return persistentDataPath; } }

		public static void LoadLevel(string name) { PlayerLoop.RequestScene(name); }
		public static AsyncOperation LoadLevelAsync(string levelName) { PlayerLoop.RequestScene(levelName); return new AsyncOperation { scene = levelName }; }
		public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> cache;
		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, object> Prefs
		{
			get
			{
				if (cache != null) return cache;
				cache = new Dictionary<string, object>();
				if (!System.IO.File.Exists(File)) return cache;
				foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File)))
					cache[p.Key] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
						: p.Value.TryGetInt32(out int i) && !p.Value.GetRawText().Contains('.') ? (object)i : p.Value.GetSingle();
				return cache;
			}
		}
		/// <summary>
		/// Unity keeps changes in memory until Save or quit; here each Set rewrites the whole JSON
		/// file.
		/// </summary>
		static void Set(string key, object value) { Prefs[key] = value; System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs)); }
		static T Get<T>(string key, T defaultValue) { return Prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteAll() { Prefs.Clear(); System.IO.File.Delete(File); }
	}

	public class AndroidJavaObject
	{
		public T CallStatic<T>(string methodName, params object[] args) { return (T)AndroidJavaClass.Call(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { AndroidJavaClass.Call(methodName, args); }
	}

	// Stand-in for the phone SDK (com.*.sdk.GJ). It answers channel 2, where every purchase is billed, and
	// it answers every bill unpaid ("<index>,2" to the named object's callback). Only a test may set paid.
	public class AndroidJavaClass : AndroidJavaObject
	{
		internal static bool answerPaid;
		public AndroidJavaClass(string className) { }

		internal static object Call(string method, object[] args)
		{
			switch (method)
			{
				case "getPid": return 2;
				case "isMusicEnabled": return true;
				case "exitGame": Application.Quit(); return null;
				case "UnityDoBilling":
					GameObject.Find((string)args[3]).SendMessage((string)args[4], args[2] + "," + (answerPaid ? 1 : 2));
					return null;
			}
			throw new NotSupportedException("the SDK stand-in has no " + method);
		}
	}

	// A real HTTP GET, sent to this machine: setting SANGUO_SERVER (host:port, default 127.0.0.1:8088)
	// replaces the fixed address the scripts name. It completes before the constructor returns.
	public class WWW : YieldInstruction
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string text { get; private set; } = "";
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public WWW(string url)
		{
			var u = new UriBuilder(url);
			string[] server = (Environment.GetEnvironmentVariable("SANGUO_SERVER") ?? "127.0.0.1:8088").Split(':');
			u.Host = server[0];
			u.Port = int.Parse(server[1]);
			try { text = client.GetStringAsync(u.Uri).Result; }
			catch (Exception e) { error = e.GetBaseException().Message; }
		}
		// As Unity's: UTF-8, %XX for the reserved characters, a space as '+'.
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine("[log] " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("[error] " + message); }
		public static void LogException(Exception exception)
		{
			PlayerLoop.Exceptions.Add(exception);
			Console.Error.WriteLine("[exception] " + exception);
		}
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}
}
