using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes from a clean state and types commands into the host.</summary>
public static class Session
{
	static void Clean()
	{
		PlayerPrefs.DeleteAll();
		GameConstants.levelNo = 0;
		GameConstants.selectedCarIndex = 0;
		GameConstants.CurrentGameMode = GameMode.CareerMode;
		GameConstants.TrafficCollisionCount = 0;
		Time.timeScale = 1f;
		Engine.exceptions = 0;
	}

	/// <summary>The menu scene, after the prefs given as "key=value"; returns what it printed.</summary>
	public static string Menu(params string[] prefs)
	{
		Clean();
		foreach (string pref in prefs)
			PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
		return Capture(Host.Start);
	}

	/// <summary>The Game scene with that level (0-based), car and mode chosen.</summary>
	public static void Game(int levelNo, int car = 0, GameMode mode = GameMode.CareerMode, params string[] prefs)
	{
		Menu(prefs);
		GameConstants.levelNo = levelNo;
		GameConstants.selectedCarIndex = car;
		GameConstants.CurrentGameMode = mode;
		Capture(() => Host.Load("Game"));
	}

	public static T Script<T>(string name) where T : class { return Get(name).GetComponent<T>(); }

	/// <summary>Runs the commands and returns what they printed.</summary>
	public static string Do(params string[] commands)
	{
		return Capture(() => { foreach (string command in commands) Host.Do(command); });
	}

	public static string Capture(Action action)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	public static GameObject Get(string name) { return Engine.FindAny(name); }
	public static string Text(string name) { return Get(name).GetComponent<TextMesh>().text; }
	public static bool On(string name) { return Get(name).activeInHierarchy; }
}
