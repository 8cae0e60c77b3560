// Stand-in for the Unity 4 engine (UnityEngine.dll): a plain scene graph (GameObject, Transform, components)
// and the player loop (Awake/OnEnable/Start/FixedUpdate/Update/coroutines/OnGUI), driven by the host
// (example/ and tests) through PlayerLoop. Time is simulated. Transforms nest by position only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each GameObject registers in PlayerLoop.objects and owns its Components. Behaviour.Wake and
	/// Sleep send Awake, OnEnable and OnDisable through PlayerLoop.Call, which finds script methods
	/// by reflection and caches them by type and name. The overloaded == makes a destroyed Object
	/// compare equal to null, and Instantiate clones a tree and remaps references into the copy.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = x is null || x.destroyed, yn = y is null || y.destroyed;
			return xn || yn ? xn && yn : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void DontDestroyOnLoad(Object target) { if (target is GameObject go) go.keep = true; }

		/// <summary>
		/// Destruction happens at once here: OnDisable and OnDestroy run, and the object reads as
		/// null before Destroy returns. Unity defers destruction until after the current frame's
		/// update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c) c.gameObject.RemoveComponent(c);
			else obj.destroyed = true;
		}

		public static Object Instantiate(Object original) { return Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original, (Vector3?)position, rotation); }

		static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = src.CloneTree(null, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map) if (pair.Key is Component c) ((Component)pair.Value).CopyFields(c, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			copy.Attach();
			return map[original];
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, asset, detached, keep;
		public int layer;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool attach)
		{
			this.name = name;
			detached = !attach;
			transform = (Transform)AddNew(typeof(Transform));
			if (attach) PlayerLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !asset && !destroyed && !detached && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GameObject gameObject { get { return this; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			if (value) { active = true; if (activeInHierarchy) Enable(); }
			else { bool was = activeInHierarchy; if (was) Disable(); active = false; }
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = AddNew(type);
			if (activeInHierarchy && !PlayerLoop.loading) c.Wake();
			return c;
		}
		Component AddNew(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		internal void RemoveComponent(Component c)
		{
			if (c is Behaviour b && activeInHierarchy) b.Sleep(true);
			components.Remove(c);
			c.destroyed = true;
		}

		public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default(T); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			foreach (var go in Tree()) if (includeInactive || go.activeInHierarchy) list.AddRange(go.components.OfType<T>());
			return list.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		/// <summary>
		/// The options argument is ignored, so a message that no script receives is dropped
		/// silently. Unity logs an error for that case under RequireReceiver.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo m = PlayerLoop.Method(b.GetType(), methodName, value);
				if (m == null || b.destroyed) continue;
				PlayerLoop.Invoke(b, m, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (var go in PlayerLoop.objects.ToArray())
			{
				if (go.name != parts[0] || !go.activeInHierarchy) continue;
				Transform t = parts.Length == 1 ? go.transform : go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that no object carries gives an empty array here, whether or not the tag is
			// defined. Unity throws for a tag that is not defined.
			return PlayerLoop.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (var child in transform.children.ToArray()) foreach (var go in child.gameObject.Tree()) yield return go;
		}

		internal void Enable()
		{
			if (PlayerLoop.loading) return;
			foreach (var go in Tree().ToArray())
				if (go.activeInHierarchy) foreach (var c in go.components.ToArray()) c.Wake();
		}
		void Disable()
		{
			foreach (var go in Tree().ToArray())
				if (go.activeInHierarchy) foreach (var b in go.components.OfType<Behaviour>().ToArray()) b.Sleep(true);
		}

		internal void DestroyTree()
		{
			if (activeInHierarchy) Disable();
			foreach (var go in Tree().ToArray())
			{
				foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) if (b.awoken) PlayerLoop.Call(b, "OnDestroy");
				foreach (var c in go.components) c.destroyed = true;
				go.destroyed = true;
				PlayerLoop.objects.Remove(go);
			}
			transform.SetParentRaw(null);
		}

		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name, false) { layer = layer, tag = tag, active = active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.CopyFields(transform, map);
			if (parent != null) copy.transform.SetParentRaw(parent);
			foreach (var c in components)
				if (!(c is Transform)) map[c] = copy.AddNew(c.GetType());
			foreach (var child in transform.children) child.gameObject.CloneTree(copy.transform, map);
			return copy;
		}

		internal void Attach()
		{
			foreach (var go in Tree()) { go.detached = false; if (!PlayerLoop.objects.Contains(go)) PlayerLoop.objects.Add(go); }
			if (activeInHierarchy) Enable();
		}
	}

	public class Component : Object
	{
		GameObject go;
		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public new string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		internal virtual void Wake() { }

		// Copies what Unity serializes (public and [SerializeField] fields), pointing references into the copy.
		internal virtual void CopyFields(Component src, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)))
						f.SetValue(this, Remap(f.GetValue(src), map));
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a && a.GetType().GetElementType().IsSubclassOf(typeof(Object)))
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return v;
		}
	}

	public class Transform : Component
	{
		[SerializeField] Vector3 local;
		[SerializeField] Quaternion rot = Quaternion.identity;
		[SerializeField] Vector3 scale = Vector3.one;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 position
		{
			// World position is the parent's position plus the local offset, with no parent
			// rotation or scale applied, and the rotation property below is the local one. In
			// Unity both are composed through every parent.
			get { return parentT == null ? local : parentT.position + local; }
			set { local = parentT == null ? value : value - parentT.position; }
		}
		public Quaternion rotation { get { return rot; } set { rot = value; } }
		public Vector3 eulerAngles { get { return rot.eulerAngles; } set { rot = Quaternion.Euler(value); } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public int childCount { get { return children.Count; } }

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position;
				bool was = gameObject.activeInHierarchy;
				SetParentRaw(value);
				position = p;
				if (!was && gameObject.activeInHierarchy) gameObject.Enable();
			}
		}
		internal void SetParentRaw(Transform value)
		{
			if (parentT != null) parentT.children.Remove(this);
			parentT = value;
			if (value != null) value.children.Add(this);
		}

		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return Find(name); }
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void Translate(Vector3 translation) { local += rot * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool isEnabled = true;
		internal bool awoken, started, on;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (!gameObject.activeInHierarchy || !awoken) return;
				if (value) { on = true; PlayerLoop.Call(this, "OnEnable"); } else Sleep(false);
			}
		}
		internal override void Wake()
		{
			if (!awoken) { awoken = true; PlayerLoop.Call(this, "Awake"); }
			if (isEnabled && !on && !destroyed && gameObject.activeInHierarchy) { on = true; PlayerLoop.Call(this, "OnEnable"); }
		}
		internal void Sleep(bool stopRoutines)
		{
			if (stopRoutines) PlayerLoop.routines.RemoveAll(r => r.owner == this);
			if (!on) return;
			on = false;
			PlayerLoop.Call(this, "OnDisable");
		}
	}

	public class YieldInstruction { internal virtual bool keepWaiting { get { return false; } } }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal string methodName;
		internal object waitFor;
		internal float resumeAt;
		internal int lastFrame;
		internal bool done;
		internal override bool keepWaiting { get { return !done; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The coroutine starts even when this object is inactive. Unity refuses to start a
			// coroutine there and logs an error instead.
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			PlayerLoop.routines.Add(co);
			PlayerLoop.Step(co);
			return co;
		}
		// As in Unity, StopCoroutine(name) stops only the coroutines started by that name.
		public Coroutine StartCoroutine(string methodName)
		{
			Coroutine co = StartCoroutine((IEnumerator)PlayerLoop.Method(GetType(), methodName).Invoke(this, null));
			co.methodName = methodName;
			return co;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (var co in PlayerLoop.routines.Where(r => r.owner == this && r.methodName == methodName).ToArray()) { co.done = true; PlayerLoop.routines.Remove(co); }
		}
	}

	// The host's handle on the engine: scenes, frames, input. The example and the tests drive it.
	public static class PlayerLoop
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingScene;
		internal static bool loading;
		internal static int frame;
		/// <summary>Exceptions the scripts threw (logged and passed over, as Unity does).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>Builds the objects of the named scene (as the scene file would hold them).</summary>
		public static Action<string> SceneBuilder;
		public const float FrameTime = 0.02f;

		/// <summary>Ends every object and coroutine, resets time, input and the data folder's PlayerPrefs cache.</summary>
		public static void Reset()
		{
			foreach (var go in objects.Where(o => o.transform.parent == null).ToArray()) Object.Destroy(go);
			objects.Clear();
			routines.Clear();
			Exceptions.Clear();
			pendingScene = null;
			frame = 0;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.cache = null;
			Random.rng = new System.Random(1);
			Application.quit = false;
			Application.loadedLevelName = "";
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}

		/// <summary>Loads a scene at once, as Unity does at the start of a game (the boot scene).</summary>
		public static void LoadScene(string name)
		{
			foreach (var go in objects.Where(o => o.transform.parent == null && !o.keep).ToArray()) Object.Destroy(go);
			routines.RemoveAll(r => r.owner.destroyed);
			Application.loadedLevelName = name;
			if (SceneBuilder == null) throw new InvalidOperationException("no scene builder for " + name);
			// As in a scene file, every object is made and wired first; then all wake, in the order made.
			loading = true;
			try { SceneBuilder(name); }
			finally { loading = false; }
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy) foreach (var c in go.components.ToArray()) c.Wake();
		}
		internal static void RequestScene(string name) { pendingScene = name; }
		internal static bool SceneLoaded(string name) { return pendingScene == null && Application.loadedLevelName == name; }

		/// <summary>Runs one frame of FrameTime seconds.</summary>
		public static void Frame()
		{
			if (pendingScene != null) { string n = pendingScene; pendingScene = null; LoadScene(n); }
			frame++;
			Time.Advance(FrameTime);
			Input.BeginFrame();
			if (Time.timeScale > 0) { RunStarts(); Each("FixedUpdate"); Physics.Triggers(); }
			RunStarts();
			Each("Update");
			foreach (var co in routines.ToArray()) if (!co.done && co.lastFrame != frame && Ready(co)) Step(co);
			Each("LateUpdate");
			// As in Unity, OnGUI runs once per event: Layout, the input event if any, then Repaint.
			foreach (Event e in new[] { new Event { type = EventType.Layout }, Input.guiEvent, new Event { type = EventType.Repaint } })
				if (e != null) { Event.current = e; Each("OnGUI"); }
			Input.EndFrame();
		}

		/// <summary>Runs frames for the given simulated seconds.</summary>
		public static void Run(float seconds) { for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Frame(); }

		/// <summary>Every live object, for the host's printing.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());
		}
		static void RunStarts()
		{
			foreach (var b in Live()) if (b.on && !b.started && !b.destroyed && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
		}
		static void Each(string message)
		{
			foreach (var b in Live()) if (b.on && b.started && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, message);
		}

		static bool Ready(Coroutine co)
		{
			object w = co.waitFor;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt - 1e-4f;
			return !(w is YieldInstruction y) || !y.keepWaiting;
		}

		internal static void Step(Coroutine co)
		{
			co.lastFrame = frame;
			while (co.stack.Count > 0)
			{
				if (co.owner.destroyed || co.done) break;
				IEnumerator e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); break; }
				if (!more) { co.stack.Pop(); continue; }
				object w = e.Current;
				if (w is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitFor = w;
				if (w is WaitForSeconds s) co.resumeAt = Time.time + s.seconds;
				return;
			}
			co.done = true;
			routines.Remove(co);
		}

		internal static MethodInfo Method(Type type, string name, object arg = null)
		{
			string key = type.FullName + ":" + name + ":" + (arg == null ? "" : arg.GetType().Name);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name)
					.OrderBy(m => m.GetParameters().Length == (arg == null ? 0 : 1) ? 0 : 1)
					.FirstOrDefault(m => m.GetParameters().Length == 0 || (m.GetParameters().Length == 1 && (arg == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg))));
			return methods[key] = found;
		}

		internal static void Call(Behaviour b, string message)
		{
			if (!(b is MonoBehaviour mb)) return;
			MethodInfo m = Method(b.GetType(), message);
			if (m != null && m.GetParameters().Length == 0) Invoke(mb, m, null);
		}

		// As in Unity, an exception in a script is logged and the loop goes on.
		internal static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			object r;
			try { r = m.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return; }
			if (r is IEnumerator e2) b.StartCoroutine(e2);
		}
	}
}
