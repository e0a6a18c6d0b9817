// Starts the game as the example does, on a new PlayerPrefs file, with the scripts' static fields
// back at their first values (in one process they stay set from start to start).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Session {
	/// <summary>
	/// Taken once, before any game starts. Constants and readonly fields are left out. A reference
	/// value restores the same object, so changes made inside an array or object are not undone.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> firstValues = typeof(Controller_Main).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

	/// <summary>
	/// Each session gets its own new file, so every test starts with empty prefs. Start reuses the
	/// file.
	/// </summary>
	public readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	public readonly StringWriter output = new StringWriter();
	public Game game;

	public Session(params string[] commands){
		Start();
		Run(commands);
	}

	// A later start of the game on the same PlayerPrefs.
	public Session Start(){
		foreach (var first in firstValues) {
			first.Key.SetValue(null, first.Value);
		}
		// Redirected on every start, because the console is shared by the whole process.
		Console.SetOut(output);
		game = new Game(prefs);
		return this;
	}

	public Session Run(params string[] commands){
		foreach (string command in commands) {
			game.Run(command);
		}
		return this;
	}

	public static string[] QuickPlay = { "Clicked_Play", "ClickedQuickPlay", "wait 1", "load Scene_Game" };
	public static string[] Rookie = { "Clicked_Play", "ClickedCarrierPlay", "Clickedrookie", "wait 1", "load Scene_Game" };
	/// <summary>
	/// Dismissing the control screen is what starts the round's clock.
	/// </summary>
	public static string[] Playing = QuickPlay.Append("Clicked_OkControl").ToArray();

	public static Transform Find(string path){
		return GameObject.Find(path).transform;
	}

	public static string Label(string path){
		return Find(path).GetComponent<UILabel>().text;
	}

	public static bool Active(string path){
		return Find(path).gameObject.activeInHierarchy;
	}

	public static float Scale(string path){
		return Find(path).localScale.x;
	}

	public static int Pref(string key){
		// Returns 0 for a key that was never saved.
		return PlayerPrefs.GetInt(key);
	}
}
