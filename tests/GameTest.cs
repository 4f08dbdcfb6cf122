using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh (cleared PlayerPrefs, time, ads, store and statics) on the
// example's scenes, and plays it with the example's typed commands.
public class GameTest
{
	readonly StringWriter output = new StringWriter();

	public GameTest()
	{
		Host.Reset();
		GameConstants.soomlaInit = false;
		Scenes.Register();
		Console.SetOut(output);
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Host.Run(0);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Execute(command);
	}

	// How many times the game printed that line.
	protected int Printed(string line)
	{
		return output.ToString().Split('\n').Count(l => l.TrimEnd() == line);
	}

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	protected static string TextOf(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	protected static float Yaw(string name) { return GameObject.Find(name).transform.eulerAngles.y; }

	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

	protected static string Scene { get { return Application.loadedLevelName; } }
}
