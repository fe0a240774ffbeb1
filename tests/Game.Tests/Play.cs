using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the game's static state (every ptr): one at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start joins it: the scene, frames and typed commands, with its own prefs file.</summary>
public static class Play
{
	/// <summary>Builds a fresh scene over the given saved prefs ("key=value" lines) and plays through the splash.</summary>
	public static void Start(params string[] prefs)
	{
		string file = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid() + ".prefs");
		File.WriteAllLines(file, prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
		Scene.Build();
		Engine.Frame();
		Do("wait 7");
	}

	/// <summary>Runs typed commands; returns what they printed.</summary>
	public static string Do(params string[] commands)
	{
		var output = new StringWriter();
		var was = Console.Out;
		Console.SetOut(output);
		try { foreach (var c in commands) Program.Run(c); }
		finally { Console.SetOut(was); }
		return output.ToString();
	}
}
