// The example host: does the engine's part for the game's scripts. It registers the scenes,
// loads MainMenu and carries out one command a line, printing what it leads to.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public const string Usage = "commands: tap NAME | drag NAME DX | key NAME | wait SECONDS | drive THROTTLE STEER | goto NAME | show NAME | show gui | prefs | on NAME | off NAME | quit";

	public static void Start()
	{
		if (!registered)
		{
			Engine.AddScene("MainMenu", MenuScene.Build);
			Engine.AddScene("Game", GameScene.Build);
			Engine.AddScene("Store", () => { });
			registered = true;
		}
		Load("MainMenu");
	}
	static bool registered;

	/// <summary>Loads the scene now and runs its first frame.</summary>
	public static void Load(string scene)
	{
		Engine.quit = false;
		Engine.LoadNow(scene);
		Engine.Frame();
	}

	/// <summary>Carries out one command; false once the game has quit or was told to.</summary>
	public static bool Do(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		string arg = words.Length > 1 ? words[1] : null;
		int loads = Engine.loads;
		switch (words[0])
		{
			case "tap": Drag(Active(arg), 0f); break;
			case "drag": Drag(Active(arg), Number(words[2])); break;
			case "key": Engine.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Engine.Frame(); break;
			case "wait": Engine.Run(Number(arg)); break;
			case "drive":
				CarDriving car = GameObject.FindGameObjectWithTag("Car").GetComponent<CarDriving>();
				car.throttle = Number(arg);
				car.steer = Number(words[2]);
				Engine.Frame();
				break;
			case "goto":
				Transform driven = GameObject.FindGameObjectWithTag("Car").transform, to = Active(arg).transform;
				driven.position = new Vector3(to.position.x, driven.position.y, to.position.z);
				Engine.Frame();
				break;
			case "show":
				if (arg == "gui")
					foreach (string text in Engine.GuiTexts)
						Console.WriteLine("gui: " + text);
				else
					Console.WriteLine(Describe(Engine.FindAny(arg)));
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.All)
					Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			// As in the editor: turns an object (a screen no button leads to) on or off.
			case "on":
			case "off": Engine.FindAny(arg).SetActive(words[0] == "on"); Engine.Frame(); break;
			case "quit": return false;
			default: Console.WriteLine(Usage); break;
		}
		if (Engine.loads != loads)
			Console.WriteLine("[scene " + Application.loadedLevelName + " loaded]");
		return !Engine.quit;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Active(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null)
			throw new ArgumentException("no active object " + name);
		return g;
	}

	// Presses the mouse over the object, moves it dx pixels and releases it.
	static void Drag(GameObject target, float dx)
	{
		Vector3? at = Engine.ScreenPointOf(target);
		if (at == null)
			throw new ArgumentException(target.name + " is on no camera's screen");
		Engine.PressMouse(at.Value);
		Engine.Frame();
		if (dx != 0f)
		{
			Engine.MoveMouse(at.Value + new Vector3(dx, 0f, 0f));
			Engine.Frame();
		}
		Engine.ReleaseMouse();
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>The object's state: active, place, and the public values of its components.</summary>
	public static string Describe(GameObject g)
	{
		if (g == null)
			return "no such object";
		string text = g.name + ": active=" + g.activeInHierarchy + " position=" + g.transform.position + " scale=" + g.transform.localScale;
		foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			text += "\n  " + c.GetType().Name;
			for (Type t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					text += Value(f.Name, f.FieldType, f.GetValue(c));
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (p.GetIndexParameters().Length == 0 && p.CanRead)
						text += Value(p.Name, p.PropertyType, p.GetValue(c));
			}
		}
		return text;
	}

	static string Value(string name, Type type, object value)
	{
		if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector3))
			return " " + name + "=" + Convert.ToString(value, CultureInfo.InvariantCulture);
		if (type == typeof(Material))
			return " color=" + ((Material)value).color;
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
			return " " + name + "=" + (value == null ? "none" : ((UnityEngine.Object)value).name);
		return "";
	}
}
