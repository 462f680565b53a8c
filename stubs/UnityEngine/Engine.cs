// Stand-in for Unity's player loop and static services (Time, Input, Application, scenes, PlayerPrefs,
// Debug, Physics). Engine is the host's side: the build list, frames, held keys, the mouse and contacts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { Escape, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0 }

	public static class Time
	{
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }

		/// <summary>One frame is 1/60 s of scaled time.</summary>
		public static float deltaTime => Engine.frameTime * timeScale;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey (KeyCode key) => Engine.held.ContainsKey(key);

		/// <summary>True only on the first frame the key is held.</summary>
		public static bool GetKeyDown (KeyCode key) => Engine.held.TryGetValue(key, out int frame) && frame == Time.frameCount;

		public static bool GetMouseButton (int button) => GetKey(KeyCode.Mouse0 + button);

		/// <summary>-1, 0 or 1 from the arrow keys.</summary>
		public static float GetAxis (string axisName) => axisName == "Horizontal"
			? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0)
			: (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index) => SceneManagement.SceneManager.LoadScene(index);
		public static void Quit () => Engine.quit = true;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine(message);
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	/// <summary>Kept in a file in the working directory, so progress stays between runs.</summary>
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> sPrefs;

		internal static Dictionary<string, int> all => sPrefs ??= File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt (string key) => all.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt (string key, int value) { all[key] = value; Save(); }
		public static void DeleteAll () { all.Clear(); Save(); }
		static void Save () => File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
	}

	/// <summary>
	/// The host's side of the engine: the build list, frames, held keys, the mouse and the contacts that
	/// Unity's player and physics would supply.
	/// </summary>
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float left, rate; }

		public const float frameTime = 1f / 60f;
		public static bool quit;
		internal static bool building;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<(GameObject a, GameObject b)> overlaps = new List<(GameObject, GameObject)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int pending = -1;

		public static IReadOnlyList<GameObject> Objects => objects;
		public static IReadOnlyDictionary<string, int> Prefs => PlayerPrefs.all;

		/// <summary>Adds a scene to the build list; build makes its objects.</summary>
		public static void AddScene (string name, Action build) => scenes.Add((name, build));

		internal static void Load (int index)
		{
			if (index < 0 || index >= scenes.Count) Console.WriteLine("Scene " + index + " is not in the build list");
			else pending = index;
		}

		internal static void Load (string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0) Console.WriteLine("Scene " + name + " is not in the build list");
			else pending = index;
		}

		/// <summary>A fresh start: every object is destroyed, time and input reset, and the scene loaded now.</summary>
		public static void Boot (int scene)
		{
			foreach (GameObject o in objects.ToArray()) if (o.transform.parent == null) Kill(o);
			held.Clear();
			Time.timeScale = 1f;
			quit = false;
			Load(scene);
			EndFrame();
		}

		/// <summary>One frame: Start, FixedUpdate with physics and trigger stays, Update, invokes, LateUpdate, then destroys and loads.</summary>
		public static void Frame ()
		{
			Time.frameCount++;
			StartAll();
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				foreach (GameObject o in objects.ToArray())
					if (o.activeInHierarchy) o.GetComponent<Rigidbody>()?.Step(Time.deltaTime);
				foreach (var (a, b) in overlaps.ToArray()) Touch(a, b, "OnTriggerStay");
			}
			Each("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				i.left -= Time.deltaTime;
				if (i.left > 1e-4f) continue;
				if (i.rate > 0) i.left += i.rate;
				else invokes.Remove(i);
				Send(i.target, i.method);
			}
			Each("LateUpdate");
			EndFrame();
		}

		public static void Hold (KeyCode key) => held.TryAdd(key, Time.frameCount + 1);
		public static void Release (KeyCode key) => held.Remove(key);
		public static void Mouse (float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

		/// <summary>Starts a trigger overlap: each side gets OnTriggerEnter with the other's Collider, then OnTriggerStay every fixed step.</summary>
		public static void Enter (GameObject a, GameObject b)
		{
			overlaps.Add((a, b));
			Touch(a, b, "OnTriggerEnter");
		}

		public static void Exit (GameObject a, GameObject b)
		{
			if (overlaps.Remove((a, b))) Touch(a, b, "OnTriggerExit");
		}

		public static void Hit (GameObject a, GameObject b)
		{
			foreach (GameObject o in new[] { a, b })
				if (o.activeInHierarchy) Tell(o, "OnCollisionEnter", new Collision());
		}

		static void Touch (GameObject a, GameObject b, string message)
		{
			if (!a.activeInHierarchy || !b.activeInHierarchy) return;
			Tell(a, message, b.GetComponent<Collider>());
			Tell(b, message, a.GetComponent<Collider>());
		}

		/// <summary>Sends a contact message to every script on the object, enabled or not.</summary>
		static void Tell (GameObject o, string message, object arg)
		{
			foreach (MonoBehaviour m in o.GetComponents<MonoBehaviour>()) Send(m, message, arg);
		}

		static void StartAll ()
		{
			foreach (MonoBehaviour m in Live())
				if (!m.started) { m.started = true; Send(m, "Start"); }
		}

		/// <summary>Enabled scripts on active objects.</summary>
		static IEnumerable<MonoBehaviour> Live () => objects.ToArray().Where(o => o.activeInHierarchy)
			.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(m => m.enabled && !m.destroyed);

		static void Each (string message)
		{
			foreach (MonoBehaviour m in Live())
				if (m.started && m.gameObject.activeInHierarchy) Send(m, message);
		}

		/// <summary>Calls a script's method by name, private ones too; an exception is written as a line, as Unity logs it.</summary>
		internal static void Send (MonoBehaviour m, string message, params object[] args)
		{
			if (!methods.TryGetValue((m.GetType(), message), out MethodInfo method))
				methods[(m.GetType(), message)] = method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try { method.Invoke(m, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Console.WriteLine(m.GetType().Name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		}

		internal static void Wake (MonoBehaviour m)
		{
			if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
			if (m.enabled) Send(m, "OnEnable");
		}

		internal static void Activated (GameObject o, bool active)
		{
			foreach (MonoBehaviour m in o.GetComponents<MonoBehaviour>())
			{
				if (active) Wake(m);
				else if (m.awoken && m.enabled) Send(m, "OnDisable");
			}
			foreach (Transform child in o.transform.children.ToArray())
				if (child.gameObject.activeSelf) Activated(child.gameObject, active);
		}

		static void Kill (GameObject o)
		{
			if (o.activeInHierarchy) Activated(o, false);
			Bury(o);
			o.transform.parent = null;
		}

		static void Bury (GameObject o)
		{
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			objects.Remove(o);
			overlaps.RemoveAll(p => p.a == o || p.b == o);
			invokes.RemoveAll(i => i.target.gameObject == o);
			foreach (Transform child in o.transform.children) Bury(child.gameObject);
		}

		static void EndFrame ()
		{
			foreach (GameObject o in doomed.ToArray()) if (!o.destroyed) Kill(o);
			doomed.Clear();
			if (pending < 0) return;
			int index = pending;
			pending = -1;
			foreach (GameObject o in objects.ToArray()) if (o.transform.parent == null && !o.keep && !o.destroyed) Kill(o);
			building = true;
			Application.loadedLevel = index;
			scenes[index].build();
			building = false;
			Console.WriteLine("Loaded scene " + index + ": " + scenes[index].name);
			foreach (GameObject o in objects.ToArray())
				foreach (MonoBehaviour m in o.GetComponents<MonoBehaviour>())
					if (!m.awoken && o.activeInHierarchy) Wake(m);
			// Start runs before the player can touch the new scene.
			StartAll();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadScene (int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
		public static void LoadScene (string sceneName) => Engine.Load(sceneName);
	}
}
