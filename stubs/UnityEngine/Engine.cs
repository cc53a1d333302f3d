// Stand-in for the Unity engine's runtime (namespace UnityEngine): the frame loop, coroutines, scene
// loading, Application, Input, Time, Screen, PlayerPrefs, Debug and AudioListener. Engine is the
// host's side of it: the scene list in build order, one frame at a time, the touches, keys and clicks
// of the next frame, and what the last frame showed and logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> sceneBuilds = new List<Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static int frame;
		static int pendingLevel = -1, pendingFrames;
		static AsyncOperation pendingOperation;
		internal static float gameTime;
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>The last frame's screen: a line for each texture, label, button, toggle, box and turn.</summary>
		public static readonly List<string> screen = new List<string>();

		/// <summary>What was logged, until the host clears it; errors start with "error: ".</summary>
		public static readonly List<string> log = new List<string>();

		/// <summary>The scenes loaded, by name, until the host clears it.</summary>
		public static readonly List<string> loads = new List<string>();

		/// <summary>The address that Application.OpenURL was last given.</summary>
		public static string openedURL;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		/// <summary>The next frame's click, in screen pixels from the top left.</summary>
		public static Vector2? click;

		/// <summary>Clears every scene, object, input and record, as a new start of the program does.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			sceneNames.Clear();
			sceneBuilds.Clear();
			routines.Clear();
			screen.Clear();
			log.Clear();
			loads.Clear();
			keysUp.Clear();
			axes.Clear();
			Input.current = new Touch[0];
			click = null;
			openedURL = null;
			quit = false;
			pendingLevel = -1;
			pendingOperation = null;
			gameTime = 0;
			frame = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Screen.width = 1280;
			Screen.height = 800;
			Application.loadedLevel = -1;
		}

		/// <summary>Adds a scene to the build list; the build creates its objects.</summary>
		public static void AddScene(string name, Action build)
		{
			sceneNames.Add(name);
			sceneBuilds.Add(build);
		}

		/// <summary>Loads the scene of that name now, as the engine does at its start.</summary>
		public static void Load(string name) { LoadNow(sceneNames.IndexOf(name)); }

		/// <summary>Takes the object out of the scene: a prefab, for Instantiate to copy.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			go.inScene = false;
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		public static void SetTouches(params Touch[] touches) { Input.current = touches; }

		/// <summary>The key is up on the next frame only.</summary>
		public static void KeyUp(KeyCode key) { keysUp.Add(key); }

		public static void SetAxis(string axis, float value) { axes[axis] = value; }

		/// <summary>
		/// One frame: Start for behaviours that have not started, Update, coroutines, LateUpdate, the
		/// GUI, then a scene load that was asked for.
		/// </summary>
		public static void Frame()
		{
			frame++;
			gameTime += Time.deltaTime;
			screen.Clear();
			for (bool again = true; again;)
			{
				again = false;
				foreach (MonoBehaviour b in Live().Where(b => !b.started))
				{
					b.started = again = true;
					Call(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started)) Call(b, "Update", null);
			StepRoutines();
			foreach (MonoBehaviour b in Live().Where(b => b.started)) Call(b, "LateUpdate", null);
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy && o.guiTexture != null && o.guiTexture.enabled)
					screen.Add("guitexture " + o.guiTexture.texture + " " + o.guiTexture.ScreenRect());
			GUI.used = false;
			foreach (MonoBehaviour b in Live().Where(b => b.started))
			{
				GUI.BeginScript();
				Call(b, "OnGUI", null);
			}
			click = null;
			keysUp.Clear();
			if (pendingLevel >= 0 && pendingFrames-- <= 0)
			{
				int level = pendingLevel;
				AsyncOperation op = pendingOperation;
				pendingLevel = -1;
				pendingOperation = null;
				LoadNow(level);
				if (op != null) op.isDone = true;
			}
		}

		static List<MonoBehaviour> Live()
		{
			var live = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray())
						if (c is MonoBehaviour b && b.enabled && b.awoken && !b.destroyed)
							live.Add(b);
			return live;
		}

		internal static void Request(string name, int index, int frames, AsyncOperation op)
		{
			if (index < 0 || index >= sceneNames.Count)
			{
				Debug.LogError("Level '" + name + "' (" + index + ") couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingLevel = index;
			pendingFrames = frames;
			pendingOperation = op;
		}

		internal static int SceneIndex(string name) { return sceneNames.IndexOf(name); }

		internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : ""; }

		static void LoadNow(int index)
		{
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
			}
			objects.Clear();
			routines.Clear();
			Application.loadedLevel = index;
			building = true;
			try { sceneBuilds[index](); }
			finally { building = false; }
			foreach (GameObject o in objects.ToArray())
				if (o.transform.parent == null) Wake(o);
			loads.Add(sceneNames[index]);
		}

		/// <summary>Puts a new object and its children in the scene; outside a load, wakes them.</summary>
		internal static void Enter(GameObject go)
		{
			go.inScene = true;
			if (!objects.Contains(go)) objects.Add(go);
			foreach (Transform child in go.transform.children)
				Enter(child.gameObject);
			if (!building && go.transform.parent == null) Wake(go);
		}

		/// <summary>Awake for behaviours not yet awake, then OnEnable, through the active hierarchy.</summary>
		internal static void Wake(GameObject go)
		{
			if (!go.inScene || building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && !b.destroyed) Wake(b);
			foreach (Transform child in go.transform.children.ToArray())
				Wake(child.gameObject);
		}

		internal static void Wake(Behaviour b)
		{
			if (!b.gameObject.inScene || building || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			if (b.enabled) Call(b, "OnEnable", null);
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t))
						return t;
			throw new ArgumentException("Can't add component '" + name + "' because it doesn't exist.");
		}

		/// <summary>Calls the script method of that name, if it has one; an exception is logged.</summary>
		internal static bool Call(Behaviour b, string name, object value)
		{
			MethodInfo m;
			if (!methods.TryGetValue((b.GetType(), name), out m))
			{
				m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(b.GetType(), name)] = m;
			}
			if (m == null) return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + name + ")");
			}
			return true;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float until;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			if (Advance(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Advance(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " (coroutine of " + r.owner.GetType().Name + ")");
				return false;
			}
			r.frame = frame;
			if (r.steps.Current is WaitForSeconds w) r.until = gameTime + w.seconds;
			return true;
		}

		static void StepRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
					continue;
				}
				object wait = r.steps.Current;
				bool ready = wait is WaitForSeconds ? gameTime >= r.until - 1e-4f
					: wait is AsyncOperation op ? op.isDone
					: r.frame < frame;
				if (ready && !Advance(r)) routines.Remove(r);
			}
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get { return Engine.SceneName(loadedLevel); } }

		/// <summary>Replaces the scene at the end of this frame.</summary>
		public static void LoadLevel(string name) { Engine.Request(name, Engine.SceneIndex(name), 0, null); }

		public static void LoadLevel(int index) { Engine.Request(Engine.SceneName(index), index, 0, null); }

		/// <summary>Replaces the scene at the end of the next frame; the operation is done then.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			Engine.Request(name, Engine.SceneIndex(name), 1, op);
			return op;
		}

		public static void OpenURL(string url) { Engine.openedURL = url; }

		public static void Quit() { Engine.quit = true; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static Touch[] current = new Touch[0];

		/// <summary>Touches in screen pixels from the bottom left.</summary>
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
		public static float GetAxis(string axisName) { float v; return Engine.axes.TryGetValue(axisName, out v) ? v : 0; }
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>A frame is 1/60 s of game time, scaled.</summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
		public static ScreenOrientation orientation;
		public static int sleepTimeout;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log.Add(message == null ? "Null" : message.ToString()); }

		public static void LogError(object message) { Engine.log.Add("error: " + message); }
	}

	/// <summary>Kept in a text file, one "int" or "string" line a key, so that it outlives a run.</summary>
	public static class PlayerPrefs
	{
		/// <summary>The file, a setting of the host's; null keeps the prefs in memory only.</summary>
		public static string path;

		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		static string readFrom;
		static bool read;

		static void Read()
		{
			if (read && readFrom == path) return;
			read = true;
			readFrom = path;
			ints.Clear();
			strings.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] cells = line.Split('\t');
				if (cells.Length < 3) continue;
				if (cells[0] == "int") ints[cells[1]] = int.Parse(cells[2]);
				else strings[cells[1]] = cells[2];
			}
		}

		static void Write()
		{
			if (path == null) return;
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(dir);
			File.WriteAllLines(path, ints.Select(p => "int\t" + p.Key + "\t" + p.Value)
				.Concat(strings.Select(p => "string\t" + p.Key + "\t" + p.Value)));
		}

		public static int GetInt(string key) { Read(); int v; return ints.TryGetValue(key, out v) ? v : 0; }

		public static string GetString(string key) { Read(); string v; return strings.TryGetValue(key, out v) ? v : ""; }

		public static void SetInt(string key, int value) { Read(); ints[key] = value; Write(); }

		public static void SetString(string key, string value) { Read(); strings[key] = value; Write(); }
	}
}
