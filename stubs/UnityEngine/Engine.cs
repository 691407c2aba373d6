// Stand-in of the Unity 3.x engine: the player loop that the host (or a test) drives. Not a Unity class:
// it runs frames at a fixed step (Awake, Start, Update, coroutines, OnGUI, Destroy) and builds scenes by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> sceneObjects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<KeyValuePair<float, Object>> destroyQueue = new List<KeyValuePair<float, Object>>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		public const float step = 1f / 30f;
		public static int frame;
		public static bool quit;
		public static TextWriter log = Console.Out;
		public static List<string> errors = new List<string>();

		// Every object in the scenes, for the host's screen.
		public static GameObject[] Objects { get { return sceneObjects.ToArray(); } }

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		// The scripts that sit on a prefab of Resources, added to its placeholder when it is loaded.
		public static void RegisterPrefab(string path, Action<GameObject> builder) { prefabs[path] = builder; }

		public static void LoadScene(string name)
		{
			Action builder;
			if (scenes.TryGetValue(name, out builder)) builder();
			else Debug.LogError("Level '" + name + "' is not registered");
		}

		public static void Reset()
		{
			foreach (GameObject g in sceneObjects.ToArray()) g.destroyed = true;
			sceneObjects.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			scenes.Clear();
			prefabs.Clear();
			errors.Clear();
			frame = 0;
			quit = false;
			Time.time = 0;
			Input.Reset();
			Resources.cache.Clear();
			Application.quitting = false;
			AudioListener.pause = false;
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / step);
			for (int i = 0; i < n && !quit; i++) Tick();
		}

		public static void Tick()
		{
			frame++;
			// Time advances a fixed step per frame here, unlike Unity, where it follows the real
			// clock.
			Time.time += step;
			bool again = true;
			while (again) {
				again = false;
				foreach (MonoBehaviour b in behaviours.ToArray()) {
					if (b.started || !Alive(b)) continue;
					b.started = again = true;
					CallMessage(b, "Start");
				}
			}
			GameObject over = Physics.Pointed();
			if (over != null) {
				Broadcast(over, "OnMouseOver");
				if (Input.GetMouseButtonDown(0)) Broadcast(over, "OnMouseDown");
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Alive(b)) CallMessage(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (c.frame != frame) Step(c);
			coroutines.RemoveAll(delegate(Coroutine c) { return c.done; });
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Alive(b)) CallMessage(b, "OnGUI");
			foreach (KeyValuePair<float, Object> d in destroyQueue.ToArray())
				if (d.Key <= Time.time + 1e-4f) {
					destroyQueue.Remove(d);
					d.Value.DestroyNow();
				}
			behaviours.RemoveAll(delegate(MonoBehaviour b) { return b.destroyed; });
			Input.EndFrame();
		}

		// Sends a message the engine itself sends (OnApplicationQuit, OnApplicationFocus) to every live script.
		public static void SendToAll(string message, params object[] args)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.go.live) CallMessage(b, message, args);
		}

		// An exception in a script is logged, as Unity logs it, and the game goes on.
		static string Short(Exception e)
		{
			string[] lines = e.ToString().Split('\n');
			return lines[0].Trim() + (lines.Length > 1 ? " " + lines[1].Trim() : "");
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.enabled && b.go.live; }

		static void Broadcast(GameObject g, string message)
		{
			foreach (Component c in g.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && Alive(b)) CallMessage(b, message);
			}
		}

		static MethodInfo FindMethod(Type t, string name, int args)
		{
			string key = t.FullName + "." + name + "/" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type s = t; m == null && s != null && s != typeof(MonoBehaviour); s = s.BaseType)
				foreach (MethodInfo mi in s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		internal static bool CallMessage(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), name, args.Length);
			if (m == null && args.Length == 1) {
				m = FindMethod(b.GetType(), name, 0);
				args = new object[0];
			}
			if (m == null) return false;
			if (args.Length == 1 && args[0] != null) {
				Type p = m.GetParameters()[0].ParameterType;
				if (!p.IsInstanceOfType(args[0])) args = new object[] { Convert.ChangeType(args[0], p) };
			}
			try {
				IEnumerator r = m.Invoke(b, args) as IEnumerator;
				if (r != null) StartCoroutine(b, r);
			}
			catch (TargetInvocationException e) {
				Debug.LogError(Short(e.InnerException));
			}
			return true;
		}

		internal static void Send(GameObject g, string name, object value, bool hasValue)
		{
			bool received = false;
			if (g.live)
				foreach (Component c in g.components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.destroyed)
						received |= hasValue ? CallMessage(b, name, value) : CallMessage(b, name);
				}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			c.frame = frame;
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			if (c.done) return;
			if (c.owner.destroyed) { c.done = true; return; }
			Coroutine inner = c.wait as Coroutine;
			if (inner != null && !inner.done) return;
			AsyncOperation op = c.wait as AsyncOperation;
			if (op != null && !op.isDone) return;
			try {
				if (c.routine.MoveNext()) c.wait = c.routine.Current;
				else c.done = true;
			}
			catch (Exception e) {
				c.done = true;
				Debug.LogError(Short(e));
			}
		}

		/// <summary>
		/// Where no object has that name, this stub makes a placeholder object with that name and
		/// returns it, unlike Unity, which returns null. An inactive match still gives null.
		/// </summary>
		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split(new char[] { '/' }, 2);
			GameObject g = null, inactive = null;
			foreach (GameObject o in sceneObjects) {
				if (o.name != parts[0] || (rooted && o.tr.parent != null)) continue;
				if (parts.Length == 1 && !o.active) { inactive = o; continue; }
				g = o;
				break;
			}
			if (g == null) {
				if (inactive != null) return null;
				g = new GameObject(parts[0]);
				g.placeholder = true;
			}
			if (parts.Length > 1) g = g.tr.Find(parts[1]).gameObject;
			return g.active ? g : null;
		}

		internal static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				t = a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false);
				if (t != null && typeof(Component).IsAssignableFrom(t)) break;
				t = null;
			}
			types[name] = t;
			return t;
		}

		// Unity's serializer gives a scene script's public strings and styles a value.
		internal static void InitSerializedFields(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
			}
		}

		internal static void RemapFields(Component c, Dictionary<Object, Object> map)
		{
			if (!(c is MonoBehaviour)) return;
			// Only public fields are remapped here, unlike Unity, which also remaps private fields
			// marked SerializeField.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				Object v = f.GetValue(c) as Object, n;
				if (!ReferenceEquals(v, null) && map.TryGetValue(v, out n)) f.SetValue(c, n);
			}
		}
	}
}
