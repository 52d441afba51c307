// Stand-in for the Unity engine's player loop and its static services (time, scenes, input,
// PlayerPrefs, physics queries, logging). Nothing is rendered. The host (example/ and tests/)
// registers the scenes in build order, loads one, feeds input and steps frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static List<(string name, Action layout)> scenes = new List<(string, Action)> ();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		internal static List<Transform> roots = new List<Transform> ();
		internal static List<Object> destroyQueue = new List<Object> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static int frame, loaded = -1;
		static int pending = -1;
		static AsyncOperation pendingOperation;
		static bool loading;

		/// <summary>Adds a scene to the build order; a name already there gets the new layout.</summary>
		public static void AddScene (string name, Action layout)
		{
			int i = scenes.FindIndex (s => s.name == name);
			if (i < 0)
				scenes.Add ((name, layout));
			else
				scenes[i] = (name, layout);
		}

		internal static string SceneName (int index) => scenes[index].name;

		internal static int SceneIndex (string name)
		{
			int i = scenes.FindIndex (s => s.name == name);
			if (i < 0)
				throw new ArgumentException ("Scene '" + name + "' is not in the build");
			return i;
		}

		internal static void Request (int index, AsyncOperation operation)
		{
			pending = index;
			pendingOperation = operation;
		}

		public static void Load (string name) => Load (SceneIndex (name));

		/// <summary>
		/// Swaps the scene now: the loaded one is destroyed, the new one laid out, and its active
		/// objects awoken. Start and Update follow in the next frames.
		/// </summary>
		public static void Load (int index)
		{
			foreach (Transform t in roots.ToArray ())
				Kill (t.gameObject);
			roots.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			destroyQueue.Clear ();
			pending = -1;
			loaded = index;
			loading = true;
			try {
				scenes[index].layout ();
			} finally {
				loading = false;
			}
			foreach (Transform t in roots.ToArray ())
				AwakeAll (t.gameObject);
		}

		/// <summary>Sets keys held down or let go, or a tap at a screen point, for the next frame.</summary>
		public static void Press (KeyCode key) => Input.down.Add (key);
		public static void Release (KeyCode key) => Input.up.Add (key);

		public static void Tap (Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.mouseDown = true;
		}

		/// <summary>Runs frames of dt seconds each for the given unscaled time.</summary>
		public static void Run (float seconds, float dt = 0.02f)
		{
			for (float t = 0; t < seconds - dt / 2; t += dt)
				Step (dt);
		}

		/// <summary>
		/// One frame: Start for new behaviours, Update, coroutines, invokes, then the destroys and
		/// the scene swap that were asked for during the frame.
		/// </summary>
		public static void Step (float dt = 0.02f)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] live = AllObjects ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToArray ();
			foreach (MonoBehaviour b in live) {
				if (!b.started && Alive (b)) {
					b.started = true;
					if (Call (b, "Start") is IEnumerator routine)
						b.StartCoroutine (routine);
				}
			}
			foreach (MonoBehaviour b in live)
				if (b.started && Alive (b))
					Call (b, "Update");
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (!c.owner || !c.owner.gameObject.activeInHierarchy)
					c.done = true;
				if (!c.done && c.frame < frame && Ready (c))
					Resume (c);
			}
			coroutines.RemoveAll (c => c.done);
			foreach (var i in invokes.Where (i => i.at <= Time.time).ToArray ()) {
				invokes.Remove (i);
				if (i.owner)
					Call (i.owner, i.method);
			}
			foreach (Object o in destroyQueue.ToArray ()) {
				if (o is GameObject g) {
					(g.transform.parent == null ? roots : g.transform.parent.children).Remove (g.transform);
					Kill (g);
				} else if (o is Component c) {
					c.gameObject.components.Remove (c);
					c.destroyed = true;
				}
			}
			destroyQueue.Clear ();
			Input.down.Clear ();
			Input.up.Clear ();
			Input.mouseDown = false;
			if (pending >= 0) {
				AsyncOperation operation = pendingOperation;
				Load (pending);
				if (operation != null)
					operation.isDone = true;
			}
		}

		static bool Alive (MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static void Kill (GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform t in g.transform.children)
				Kill (t.gameObject);
		}

		internal static List<GameObject> AllObjects ()
		{
			List<GameObject> all = new List<GameObject> ();
			void Add (Transform t)
			{
				all.Add (t.gameObject);
				foreach (Transform c in t.children)
					Add (c);
			}
			foreach (Transform t in roots)
				Add (t);
			return all;
		}

		/// <summary>Awake, once, for each behaviour of this object and its children that is active.</summary>
		internal static void AwakeAll (GameObject g)
		{
			if (loading || !g.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake");
				}
			}
			foreach (Transform t in g.transform.children.ToArray ())
				AwakeAll (t.gameObject);
		}

		internal static MethodInfo Method (Type type, string name, int parameters)
		{
			if (!methods.TryGetValue ((type, name, parameters), out MethodInfo found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == parameters);
				methods[(type, name, parameters)] = found;
			}
			return found;
		}

		/// <summary>Calls a method by name; an exception is logged and the frame goes on, as in Unity.</summary>
		internal static object Call (MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Method (b.GetType (), name, args.Length);
			try {
				return m?.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine ("Exception: " + e.InnerException);
				return null;
			}
		}

		static bool Ready (Coroutine c) => c.wait switch {
			WaitForSeconds _ => Time.time >= c.until,
			AsyncOperation a => a.isDone,
			_ => true
		};

		internal static void Resume (Coroutine c)
		{
			try {
				if (!c.routine.MoveNext ()) {
					c.done = true;
					return;
				}
			} catch (Exception e) {
				c.done = true;
				Console.WriteLine ("Exception: " + e);
				return;
			}
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds w)
				c.until = Time.time + w.seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loaded;
		public static string loadedLevelName => Engine.SceneName (Engine.loaded);
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static bool isEditor => false;

		/// <summary>The scene is swapped after the current frame.</summary>
		public static void LoadLevel (int index) => Engine.Request (index, null);
		public static void LoadLevel (string name) => LoadLevel (Engine.SceneIndex (name));

		public static AsyncOperation LoadLevelAsync (string name)
		{
			AsyncOperation operation = new AsyncOperation ();
			Engine.Request (Engine.SceneIndex (name), operation);
			return operation;
		}

		public static void Quit () => Debug.Log ("Application.Quit");
		public static void OpenURL (string url) => Debug.Log ("Application.OpenURL " + url);
	}

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		internal static bool mouseDown;

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
		public static bool GetKeyUp (KeyCode key) => up.Contains (key);
		public static bool GetMouseButtonDown (int button) => button == 0 && mouseDown;
	}

	/// <summary>Kept in memory for the life of the process.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) => prefs.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static string GetString (string key, string defaultValue = "") => prefs.TryGetValue (key, out object v) && v is string s ? s : defaultValue;
		public static void SetString (string key, string value) => prefs[key] = value;
		public static void Save () { }
		public static void DeleteAll () => prefs.Clear ();
	}

	/// <summary>No assets ship with the scripts, so nothing is found.</summary>
	public static class Resources
	{
		public static Object Load (string path, Type systemTypeInstance) => null;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void DrawRay (Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	/// <summary>Draws nothing: each cube is logged with its world centre, edge and colour.</summary>
	public static class Gizmos
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;

		public static void DrawCube (Vector3 center, Vector3 size) =>
			Debug.Log ("Gizmos.DrawCube at " + matrix.MultiplyPoint (center) + " edge " + Vector3.Scale (matrix.lossyScale, size) + " " + color);
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hit) => Raycast (ray.origin, ray.direction, out hit, float.PositiveInfinity);

		/// <summary>
		/// The nearest collider box (axis-aligned, size about its position) that the ray enters
		/// within maxDistance; one that holds the origin is passed over, as in Unity.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			Vector3 d = direction.normalized;
			foreach (Collider c in Object.FindObjectsOfType<Collider> ()) {
				Vector3 low = c.transform.position - c.size / 2, high = c.transform.position + c.size / 2;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int a = 0; a < 3; a++) {
					float o = At (origin, a), s = At (d, a);
					if (s == 0) {
						if (o < At (low, a) || o > At (high, a))
							far = float.NegativeInfinity;
					} else {
						float t1 = (At (low, a) - o) / s, t2 = (At (high, a) - o) / s;
						near = Math.Max (near, Math.Min (t1, t2));
						far = Math.Min (far, Math.Max (t1, t2));
					}
				}
				if (near > 0 && near <= far && near <= maxDistance && (hit.collider == null || near < hit.distance))
					hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}

		static float At (Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
	}
}
