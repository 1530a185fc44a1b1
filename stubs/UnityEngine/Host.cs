// Stand-in for the Unity player loop: the host side of the engine stand-in. The example program and
// the tests register scenes, run frames, set input and reset through it. Not part of Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> log = new List<string>();
		public static bool quit;
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int sceneIndex = -1;
		internal static readonly List<Object> destroying = new List<Object>();
		internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
		static List<Action> later = new List<Action>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		internal static int pendingLoad = -1;
		internal static AsyncOperation loading;
		static bool building;
		static int frame;
		static double time;

		public static void Print(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}

		public static IEnumerable<Component> Components(GameObject g) => g.components;
		public static IEnumerable<Transform> Children(Transform t) => t.children;
		public static void Scene(string name, Action build) => scenes.Add((name, build));
		internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
		public static string SceneName => sceneIndex < 0 ? null : scenes[sceneIndex].name;

		// Runs on the next frame, as a service's answer arrives later.
		internal static void Later(Action action) => later.Add(action);

		public static void SetAxis(string name, float value) => axes[name] = value;
		public static void Hold(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		public static void Press(KeyCode key) => pressed.Add(key);

		// Every object destroyed, saved data cleared and time at 0, so each test starts clean.
		public static void Reset()
		{
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); destroying.Clear(); invokes.Clear(); coroutines.Clear(); starting.Clear(); later.Clear();
			touching.Clear(); axes.Clear(); held.Clear(); pressed.Clear(); log.Clear(); PlayerPrefs.ints.Clear();
			pendingLoad = sceneIndex = -1; loading = null; quit = false; frame = 0; time = 0;
			Time.time = Time.realtimeSinceStartup = 0; Time.timeScale = 1; AudioListener.pause = false;
			Advertisements.Advertisement.isInitialized = false;
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / FrameTime)); i < n && !quit; i++) Frame();
		}

		public static void Frame()
		{
			frame++;
			// deltaTime is always FrameTime times timeScale and realtimeSinceStartup gains a fixed
			// 0.02 per frame, unlike Unity, where both follow the measured frame time.
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			Time.realtimeSinceStartup += FrameTime;
			var answers = later;
			later = new List<Action>();
			answers.ForEach(a => a());
			foreach (var b in starting.ToArray())
				if (b.Dead) starting.Remove(b);
				else if (b.enabled && b.gameObject.activeInHierarchy)
				{
					starting.Remove(b);
					if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
				}
			// FixedUpdate runs exactly once per frame while timeScale is above 0, unlike Unity,
			// which runs it zero or more times per frame to keep pace with fixed steps of scaled
			// time.
			if (Time.timeScale > 0) Send("FixedUpdate");
			Triggers();
			Send("Update");
			foreach (var c in coroutines.ToArray())
				if (c.owner.Dead || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (!c.done && c.Ready(frame)) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (var i in invokes.ToArray())
				if (Time.time >= i.time - 0.001f)
				{
					invokes.Remove(i);
					if (!i.owner.Dead) Call(i.owner, i.method);
				}
			pressed.Clear();
			Flush();
			if (loading != null && loading.allowSceneActivation)
			{
				pendingLoad = loading.scene;
				loading.isDone = true;
				loading = null;
			}
			if (pendingLoad >= 0) Load(pendingLoad);
		}

		static void Send(string message)
		{
			foreach (var g in objects.Where(o => o.activeInHierarchy && o.awoken).ToArray())
				foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
					if (b.enabled && !b.Dead && !starting.Contains(b)) Call(b, message);
		}

		// Two active colliders that start to overlap send OnTriggerEnter to the scripts on each side.
		static void Triggers()
		{
			var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Overlap is only the center distance against the sum of radii, with no
					// Rigidbody or isTrigger check, and only OnTriggerEnter is sent, unlike Unity,
					// whose physics uses the collider shapes and also sends OnTriggerStay and
					// OnTriggerExit.
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			touching = now;
		}

		static void Flush()
		{
			foreach (var o in destroying.ToArray())
				if (o is GameObject g) Kill(g);
				else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			destroying.Clear();
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			g.transform.parent?.children.Remove(g.transform);
			foreach (var c in g.transform.children.ToArray()) Kill(c.gameObject);
		}

		public static void Load(int index)
		{
			pendingLoad = -1;
			foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToArray()) Kill(g);
			sceneIndex = index;
			Print("Scene loaded: " + scenes[index].name);
			building = true;
			scenes[index].build();
			building = false;
			foreach (var g in objects.Where(g => g.transform.parent == null).ToArray()) Awaken(g);
			Flush();
		}

		internal static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

		// A prefab is a hierarchy kept outside the scene until Instantiate copies it in.
		public static GameObject Prefab(GameObject root)
		{
			root.prefab = true;
			objects.Remove(root);
			foreach (var c in root.transform.children) Prefab(c.gameObject);
			return root;
		}

		// Awake and OnEnable when an object first becomes active, then Start before its first frame.
		internal static void Awaken(GameObject g)
		{
			if (building || g.prefab || !g.activeInHierarchy) return;
			if (!g.awoken)
			{
				g.awoken = true;
				foreach (var c in g.components.ToArray()) AwakeComponent(c);
			}
			foreach (var c in g.transform.children.ToArray()) Awaken(c.gameObject);
		}

		internal static void AwakeComponent(Component c)
		{
			if (!(c is MonoBehaviour b)) return;
			Call(b, "Awake");
			Call(b, "OnEnable");
			starting.Add(b);
		}

		// Copies a prefab into the scene; references inside it point at the copies.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			building = true;
			var copy = Copy(original, null, map);
			building = false;
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = f.GetValue(c);
						if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
						else if (value is UI.Button.ButtonClickedEvent e) f.SetValue(c, e.Copy(map));
					}
			Awaken(copy);
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var n = new GameObject(g.name) { tag = g.tag };
			n.SetActive(g.activeSelf);
			map[g] = n;
			n.transform.SetParent(parent);
			n.transform.localPosition = g.transform.localPosition;
			n.transform.localEulerAngles = g.transform.localEulerAngles;
			n.transform.localScale = g.transform.localScale;
			map[g.transform] = n.transform;
			foreach (var c in g.components.Skip(1))
			{
				var k = (Component)c.Copy();
				k.gameObject = n;
				n.components.Add(k);
				map[c] = k;
			}
			foreach (var child in g.transform.children) Copy(child.gameObject, n.transform, map);
			return n;
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// Calls a method by name, public or private, as Unity's messages do; an exception is logged.
		internal static object Call(object target, string method, params object[] args)
		{
			var key = (target.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = key.Item1; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return null;
			var ps = m.GetParameters();
			for (int i = 0; i < args.Length; i++)
				if (args[i] != null && !ps[i].ParameterType.IsInstanceOfType(args[i]))
					args[i] = Convert.ChangeType(args[i], ps[i].ParameterType);
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner) => coroutines.ForEach(c => c.done |= c.owner == owner);

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { Debug.LogError(e); c.done = true; return; }
			c.wait = c.routine.Current;
			c.frame = frame;
			if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;

		// null or a number waits a frame, WaitForSeconds scaled seconds, a download or load until done.
		internal bool Ready(int now)
		{
			switch (wait)
			{
				case WaitForSeconds _: return Time.time >= until - 0.001f;
				case WWW w: return w.isDone;
				case AsyncOperation a: return a.isDone;
				case Coroutine k: return k.done;
				default: return now > frame;
			}
		}
	}
}
