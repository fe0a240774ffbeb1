using System;
using System.IO;
using System.Linq;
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
		Launch();
	}

	/// <summary>Ends the game (which saves the prefs, as Unity does) and starts it again on the same prefs file.</summary>
	public static void Restart()
	{
		PlayerPrefs.Save();
		Launch();
	}

	static void Launch()
	{
		UnityEngine.Random.InitState(7);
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

/// <summary>Moves and board set-ups for the run's tests.</summary>
public static class Board
{
	public static readonly (string key, Vector3 way)[] Rolls = { ("up", Vector3.right), ("down", Vector3.left), ("left", Vector3.forward), ("right", Vector3.back) };

	public static Vector3 You => CubeRoll.ptr.transform.position;

	/// <summary>The colour of the player's face that points that way.</summary>
	public static string Face(Vector3 way) => Program.Face(CubeRoll.ptr, way);

	/// <summary>A plate from the theme-0 pool on tile (x, z), claimed as PlatesProcessor.PlateGenMain claims it.</summary>
	public static GameObject Plate(float x, float z, string colour)
	{
		var pp = PlatesProcessor.platesProcScr;
		var parent = pp.plateParentPoolerObj.GetComponent<ObjectPooler>().GetPooledObject();
		parent.transform.position = new Vector3(x, 0, z);
		var plate = pp.platePoolerObj.GetComponent<ObjectPoolerAndMaterialTag>().GetPooledObject();
		plate.tag = colour;
		plate.transform.parent = parent.transform;
		int tile = Tile(new Vector3(x, 0, z));
		pp.list.Remove(tile);
		pp.occList.Add(tile);
		parent.SetActive(true);
		plate.SetActive(true);
		return plate;
	}

	/// <summary>A roll to a free tile next to the player.</summary>
	public static (string key, Vector3 way) Next() => Rolls.First(r => Mathf.Abs((You + r.way * 4).x) < 7 && Mathf.Abs((You + r.way * 4).z) < 7 && Free(You + r.way * 4));

	/// <summary>Puts a plate of the colour given (else the matching one) next to the player, then rolls onto it.</summary>
	public static void CatchOne(string colour = null)
	{
		var (key, way) = Next();
		Plate((You + way * 4).x, (You + way * 4).z, colour ?? Face(way));
		Play.Do("key " + key + " 0.1", "wait 0.2");
	}

	static bool Free(Vector3 p) => !UnityEngine.Object.FindObjectsOfType<PlateExploder>().Any(e => (e.transform.position - new Vector3(p.x, e.transform.position.y, p.z)).magnitude < 1);

	/// <summary>Rolls along x, then along z, to tile (x, z).</summary>
	public static void RollTo(float x, float z)
	{
		while (Mathf.Abs(You.x - x) > 1) Play.Do("key " + (x > You.x ? "up" : "down") + " 0.1", "wait 0.1");
		while (Mathf.Abs(You.z - z) > 1) Play.Do("key " + (z > You.z ? "left" : "right") + " 0.1", "wait 0.1");
	}

	public static int Tile(Vector3 p) => Mathf.RoundToInt((p.z + 6) / 4) * 4 + Mathf.RoundToInt((p.x + 6) / 4);

	/// <summary>Starts an arcade run from the menu and waits for the cube.</summary>
	public static void Arcade() => Play.Do("click GameController.PlayButton", "click GameController.ArcadeButton", "wait 1.5");
}
