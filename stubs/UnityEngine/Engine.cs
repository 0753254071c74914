// Stand-in for Unity's player loop: scenes, frames, Invoke, input, saved preferences and the log.
// Engine is not Unity's: the host drives it, registering each scene's builder and running frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static double time;
		public static bool mouseDown, mouseUp;
		public static string guiClick;
		public static HashSet<string> guiLabels = new HashSet<string>();
		internal static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static string levelToLoad;

		public static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy).ToList();

		public static void Frame() {
			guiLabels.Clear();
			var scripts = Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var c in scripts.Where(c => !c.started)) {
				c.started = true;
				Send(c, "Start");
			}
			foreach (var message in new[] { "Update", "OnGUI" })
				foreach (var c in scripts.Where(c => c.enabled && c.started && c.gameObject.activeInHierarchy))
					Send(c, message);
			time += Time.deltaTime;
			while (invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).FirstOrDefault() is { target: not null } call) {
				invokes.Remove(call);
				Send(call.target, call.method);
			}
			mouseDown = mouseUp = false;
			guiClick = null;
			if (levelToLoad != null) Load(levelToLoad);
		}

		public static void Load(string name) {
			levelToLoad = null;
			foreach (var o in objects.Where(o => !o.kept).ToList()) Destroy(o);
			Application.loadedLevelName = name;
			Debug.Log("-- scene " + name + " --");
			int first = objects.Count;
			if (scenes.TryGetValue(name, out var build)) build();
			else Debug.Log("no scene named " + name + ": it loads empty");
			foreach (var o in objects.Skip(first).ToList()) Wake(o);
		}

		public static void Wake(GameObject o) {
			foreach (var c in o.components.ToList()) {
				Send(c, "Awake");
				Send(c, "OnEnable");
			}
		}

		public static void Send(GameObject o, string message) {
			foreach (var c in o.components.ToList()) Send(c, message);
		}

		static void Send(Component c, string message) {
			var method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try {
				method?.Invoke(c, null);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}

		internal static void Destroy(GameObject o) {
			if (o.destroyed) return;
			objects.Remove(o);
			if (o.activeInHierarchy) Send(o, "OnDisable");
			Send(o, "OnDestroy");
			o.destroyed = true;
			invokes.RemoveAll(i => i.target.gameObject == o);
		}
	}

	public static class Application {
		public static string loadedLevelName = "";

		public static void LoadLevel(string name) => Engine.levelToLoad = name;

		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}

	public static class PlayerPrefs {
		public static string path;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (path != null && File.Exists(path))
						foreach (var line in File.ReadAllLines(path)) {
							var pair = line.Split('\t', 2);
							values[pair[0]] = pair[1];
						}
				}
				return values;
			}
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);

		public static string GetString(string key) => Values.TryGetValue(key, out var value) ? value : "";

		public static int GetInt(string key, int defaultValue = 0) => int.TryParse(GetString(key), out var value) ? value : defaultValue;

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value) {
			Values[key] = value;
			if (path != null) File.WriteAllLines(path, values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;

		public static bool GetMouseButtonUp(int button) => button == 0 && Engine.mouseUp;

		public static Touch GetTouch(int index) => touches[index];

		/// <summary>
		/// Keys, buttons and axes never report input here, unlike Unity, which reads them from the
		/// device.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) => false;

		public static bool GetButtonUp(string buttonName) => false;

		public static float GetAxis(string axisName) => 0;
	}

	public static class Time {
		/// <summary>
		/// Always 0.02 seconds, unlike Unity, where it is the last frame's measured time.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Resources {
		/// <summary>
		/// Any path gives a new asset named after it, unlike Unity, which gives null when nothing
		/// is at the path.
		/// </summary>
		public static Object Load(string path, Type type) {
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = path;
			return asset;
		}
	}
}
