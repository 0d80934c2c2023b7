using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example host as a player would.</summary>
static class Play
{
	/// <summary>A fresh install: no objects, no stored values.</summary>
	public static void Fresh() { Engine.Reset(); }

	/// <summary>Runs host commands and returns what they printed.</summary>
	public static string Run(params string[] commands)
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { foreach (string command in commands) Host.Run(command); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	public static string Scene { get { return Application.loadedLevelName; } }

	/// <summary>The board's tile names, row by row.</summary>
	public static string Board()
	{
		GameObject[,] map = Get<GamePlay>("Bg").map;
		var names = new List<string>();
		foreach (GameObject tile in map) names.Add(tile.GetComponent<Item_Controller>().Name);
		return string.Join(" ", names);
	}

	/// <summary>The board that level data gives under a key prefix ("" for the start, "h1_" after step 1).</summary>
	public static string Board(Dictionary<string, string> level, string prefix)
	{
		var names = new List<string>();
		for (int row = 0; row < 9; row++)
			for (int column = 0; column < 7; column++)
				names.Add(level.TryGetValue(prefix + row + column, out string tile) ? tile : "null");
		return string.Join(" ", names);
	}
}
