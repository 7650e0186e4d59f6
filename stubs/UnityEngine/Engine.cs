// Stand-in for the Unity engine (4.x scripting API): the frame loop, scenes, lifecycle messages,
// coroutines, time, input, PlayerPrefs and the other static services. Engine is this stand-in's
// own entry point for the host that plays the engine's part; the game's scripts never call it.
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
		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static int changed;
		static readonly List<MonoBehaviour> waitingForStart = new List<MonoBehaviour>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		internal static readonly List<string> gui = new List<string>();
		static bool building;
		static int levelToLoad = -1;
		static Collider pressed;
		internal static double time, levelLoadTime;
		internal static bool mouseHeld, mouseDown, mouseUp;
		internal static Vector3 mousePosition;
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		/// <summary>True once the game called Application.Quit.</summary>
		public static bool quit;
		/// <summary>Exceptions thrown by scripts so far; each is printed, as Unity's console would.</summary>
		public static int exceptions;
		/// <summary>Scenes loaded so far.</summary>
		public static int loads;
		/// <summary>The texts GUI.Box drew in the last OnGUI pass.</summary>
		public static IList<string> GuiTexts { get { return gui; } }

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static string SceneName(int index) { return scenes[index].Key; }
		internal static void RequestLoad(int index) { levelToLoad = index; }

		/// <summary>Every object is destroyed, then the scene's build runs; Awake and OnEnable wait
		/// until it ends, then run in creation order.</summary>
		public static void LoadNow(string name)
		{
			int index = SceneIndex(name);
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null)
					DestroyNow(g);
			objects.Clear();
			components.Clear();
			waitingForStart.Clear();
			routines.Clear();
			doomed.Clear();
			Physics.Clear();
			gui.Clear();
			pressed = null;
			Application.loadedLevel = index;
			levelLoadTime = time;
			loads++;
			building = true;
			scenes[index].Value();
			building = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && c.gameObject.activeInHierarchy)
					Wake((MonoBehaviour)c);
		}

		/// <summary>Runs one frame of 1/60 s.</summary>
		public static void Frame()
		{
			// Every frame here lasts exactly 1/60 s of game time, and FixedUpdate runs once per
			// frame. Unity runs FixedUpdate on its own fixed step, zero or more times a frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			StartPass();
			if (Time.deltaTime > 0)
			{
				Each("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Mouse();
			StartPass();
			Each("Update");
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && Time.frameCount > c.frame && time >= c.wakeAt - 1e-6)
					Advance(c);
			routines.RemoveAll(c => c.done);
			Each("LateUpdate");
			gui.Clear();
			Each("OnGUI");
			foreach (var d in doomed.ToArray())
				if (time >= d.Value - 1e-6)
				{
					doomed.Remove(d);
					DestroyNow(d.Key);
				}
			objects.RemoveAll(g => g.destroyed);
			components.RemoveAll(c => c.destroyed);
			Time.frameCount++;
			mouseDown = mouseUp = false;
			keysUp.Clear();
			if (levelToLoad >= 0)
			{
				int index = levelToLoad;
				levelToLoad = -1;
				LoadNow(SceneName(index));
			}
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime) && !quit; i++)
				Frame();
		}

		// Input, as the host sets it for the next frame.
		public static void PressMouse(Vector3 screenPoint) { mousePosition = screenPoint; mouseHeld = mouseDown = true; }
		public static void MoveMouse(Vector3 screenPoint) { mousePosition = screenPoint; }
		public static void ReleaseMouse() { mouseHeld = false; mouseUp = true; }
		public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }

		/// <summary>An object of the scene by name, an active one first.</summary>
		public static GameObject FindAny(string name)
		{
			return GameObject.Find(name) ?? objects.Find(g => g.name == name && !g.destroyed);
		}

		/// <summary>The middle of the part of the object's collider (or else of its position) that
		/// the highest camera showing it has on the screen.</summary>
		public static Vector3? ScreenPointOf(GameObject target)
		{
			var collider = target.GetComponent<Collider>();
			foreach (Camera cam in Cameras())
			{
				Vector3 min = target.transform.position, max = min;
				if (collider != null)
					collider.Box(out min, out max);
				Vector3 a = cam.WorldToScreenPoint(min), b = cam.WorldToScreenPoint(max);
				float x0 = Mathf.Max(0f, Mathf.Min(a.x, b.x)), x1 = Mathf.Min(Screen.width, Mathf.Max(a.x, b.x));
				float y0 = Mathf.Max(0f, Mathf.Min(a.y, b.y)), y1 = Mathf.Min(Screen.height, Mathf.Max(a.y, b.y));
				if (a.z > 0 && x0 <= x1 && y0 <= y1)
					return new Vector3((x0 + x1) / 2f, (y0 + y1) / 2f, a.z);
			}
			return null;
		}

		static IEnumerable<Camera> Cameras()
		{
			return components.OfType<Camera>().Where(c => c.Live).OrderByDescending(c => c.depth).ToList();
		}

		// OnMouse messages go to the nearest collider under the mouse, highest camera first.
		static void Mouse()
		{
			// OnMouseEnter, OnMouseOver and OnMouseExit are never sent here, unlike Unity.
			if (mouseDown)
			{
				pressed = UnderMouse();
				if (pressed != null)
					pressed.gameObject.SendMessage("OnMouseDown");
			}
			else if (mouseHeld && pressed != null)
				pressed.gameObject.SendMessage("OnMouseDrag");
			if (mouseUp && pressed != null)
			{
				Collider under = UnderMouse();
				pressed.gameObject.SendMessage("OnMouseUp");
				if (under == pressed)
					pressed.gameObject.SendMessage("OnMouseUpAsButton");
				pressed = null;
			}
		}

		static Collider UnderMouse()
		{
			foreach (Camera cam in Cameras())
			{
				RaycastHit[] hits = Physics.RaycastAll(cam.ScreenPointToRay(mousePosition));
				if (hits.Length > 0)
					return hits.OrderBy(h => h.distance).First().collider;
			}
			return null;
		}

		internal static void Register(Component c)
		{
			components.Add(c);
			changed++;
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (building)
				return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy)
				Enable(b);
		}

		internal static void Enable(MonoBehaviour b)
		{
			Call(b, "OnEnable");
			if (!b.started && !b.waitingForStart)
			{
				b.waitingForStart = true;
				waitingForStart.Add(b);
			}
		}

		internal static void Disable(MonoBehaviour b)
		{
			Call(b, "OnDisable");
		}

		internal static void Activate(GameObject g)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour)
					Wake((MonoBehaviour)c);
			foreach (Transform child in g.transform.children.ToArray())
				Activate(child.gameObject);
		}

		// OnDisable and the end of the coroutines of every script in the subtree.
		internal static void Deactivate(GameObject g)
		{
			if (!g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b != null && b.awoken)
				{
					StopCoroutines(b);
					if (b.enabled)
						Disable(b);
				}
			}
			foreach (Transform child in g.transform.children.ToArray())
				Deactivate(child.gameObject);
		}

		// Start runs once, before the first Update, in the order the scripts were enabled; one
		// enabled during this pass gets its Start in it too.
		static void StartPass()
		{
			for (int i = 0; i < waitingForStart.Count; i++)
			{
				MonoBehaviour b = waitingForStart[i];
				if (!b.destroyed && !b.Live)
					continue;
				waitingForStart.RemoveAt(i--);
				b.waitingForStart = false;
				if (b.destroyed)
					continue;
				b.started = true;
				Call(b, "Start");
			}
		}

		static void Each(string message)
		{
			foreach (Component c in components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b != null && b.started && b.Live)
					Call(b, message);
			}
		}

		internal static void Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null)
				return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				exceptions++;
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + c.GetType().Name + "." + name + ")\n" + e.InnerException.StackTrace);
			}
		}

		// Script methods by name, any access level, with at most one parameter.
		static MethodInfo Method(Type type, string name)
		{
			Dictionary<string, MethodInfo> known;
			if (!methods.TryGetValue(type, out known))
				methods[type] = known = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!known.TryGetValue(name, out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				known[name] = m;
			}
			return m;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var c = new Coroutine { owner = owner, body = body };
			routines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in routines)
				if (c.owner == owner)
					c.done = true;
		}

		// Runs the coroutine to its next yield: null waits a frame, WaitForSeconds game seconds.
		static void Advance(Coroutine c)
		{
			bool more;
			try
			{
				more = c.body.MoveNext();
			}
			catch (Exception e)
			{
				exceptions++;
				Console.WriteLine(e.GetType().Name + ": " + e.Message + " (coroutine of " + c.owner.GetType().Name + ")\n" + e.StackTrace);
				more = false;
			}
			if (!more)
			{
				c.done = true;
				return;
			}
			// Any other yielded value, a Coroutine included, waits one frame here. Unity waits for
			// a yielded Coroutine to finish.
			var wait = c.body.Current as WaitForSeconds;
			c.frame = Time.frameCount;
			c.wakeAt = wait == null ? 0 : time + wait.seconds;
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if ((object)obj != null)
				doomed.Add(new KeyValuePair<Object, double>(obj, time + t));
		}

		/// <summary>
		/// No OnDestroy is sent here. Unity sends it to each script it destroys.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			var g = obj as GameObject;
			var c = obj as Component;
			if (g == null && c is Transform)
				g = c.gameObject;
			if (g != null)
			{
				Deactivate(g);
				g.transform.SetParent(null);
				Bury(g);
			}
			else
			{
				var b = c as MonoBehaviour;
				if (b != null && b.awoken && b.Live)
				{
					StopCoroutines(b);
					Disable(b);
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			changed++;
		}

		static void Bury(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform child in g.transform.children)
				Bury(child.gameObject);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal int frame;
		internal double wakeAt;
		internal bool done;
	}

	/// <summary>Counts scaled game time, so it never ends while timeScale is 0.</summary>
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
		public static float time { get { return (float)Engine.time; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelLoadTime); } }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		/// <summary>
		/// Only the left button is tracked here. Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
		public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		static int frameRate = -1;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.SceneName(loadedLevel); } }
		/// <summary>Never Android here.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int targetFrameRate
		{
			get { return frameRate; }
			set { frameRate = value; Debug.Log("Application.targetFrameRate = " + value); }
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			if (Engine.SceneIndex(name) < 0)
				Debug.Log("Level '" + name + "' is not registered");
			else
				Engine.RequestLoad(Engine.SceneIndex(name));
		}
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void Quit() { Debug.Log("Application.Quit"); Engine.quit = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed here. Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing here. Unity shows the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public static class GUI
	{
		public static void Box(Rect position, string text) { Engine.gui.Add(text); }
	}

	public static class Resources
	{
		/// <summary>No art ships: a blank placeholder of the asked type, named after the path.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			// Unity returns null when no asset is found at the path. This never does.
			var o = (Object)Activator.CreateInstance(systemTypeInstance);
			o.name = path;
			return o;
		}
	}

	/// <summary>Kept in memory; Save writes them to a plain file that the next start reads.</summary>
	public static class PlayerPrefs
	{
		public const string FileName = "playerprefs.txt";
		static readonly SortedDictionary<string, string> values = Read();

		static SortedDictionary<string, string> Read()
		{
			var read = new SortedDictionary<string, string>(StringComparer.Ordinal);
			if (File.Exists(FileName))
				foreach (string line in File.ReadAllLines(FileName))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0)
						read[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return read;
		}

		public static IEnumerable<KeyValuePair<string, string>> All { get { return values; } }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v;
			int i;
			return values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return values.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Only this call writes the file. Unity also saves PlayerPrefs when the application quits.
		/// </summary>
		public static void Save() { File.WriteAllLines(FileName, values.Select(p => p.Key + "\t" + p.Value)); }
	}

	/// <summary>Java classes exist only on Android, which this never is.</summary>
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className) { throw new NotSupportedException("AndroidJavaObject " + className); }
		public void Call(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
