// The start: builds the scene, runs frames of 1/50 s and reads one command a line from standard
// input (see README). `show` prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game from typed lines instead of a window. Main builds the scene, runs one frame,
/// then hands each line of standard input to Run until quit is requested or input ends, and saves
/// PlayerPrefs last. Run turns a command into input state (held keys, a single touch, the mouse)
/// and advances time through Frames or Touch, both of which step Engine.Frame. Click calls a public
/// script method by reflection, as a UI button's onClick would. Show reads the scene back as text:
/// a header, the visible panels and their texts, overlay labels, a 4 by 4 board and the player's
/// faces.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scene.Build();
		// One frame runs before the first line is read, so a `show` typed first already sees the
		// scene after a frame.
		Engine.Frame();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null) Run(line);
		// As Unity does when the application ends.
		PlayerPrefs.Save();
	}

	/// <summary>Runs one typed command; a bad one prints one line saying so.</summary>
	public static void Run(string line)
	{
		// Empty entries are dropped, so `wait   2` is the same as `wait 2`. A blank or all-space
		// line gives no words and is ignored.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			switch (words[0])
			{
				// Takes "Script.Method" and an optional argument. Any words past the third are
				// ignored, as extra words are for every command.
				case "click": Click(words[1], words.Length > 2 ? words[2] : null); break;
				case "key":
					// The duration is parsed before the key name is checked. A bad number or an
					// unlisted key both end in the "bad argument" line from the catch below, and
					// in either case no key is pressed.
					float seconds = Number(words[2]);
					if (!keys.Contains(words[1])) throw new FormatException();
					Input.SetKey(words[1], true);
					// The key is held for round(seconds / Time.fixedStep) frames, then released
					// without a further frame, so scripts only see the release when a later
					// command runs frames.
					Frames(seconds);
					Input.SetKey(words[1], false);
					break;
				case "swipe":
					Vector2 from = new Vector2(Number(words[1]), Number(words[2])), to = new Vector2(Number(words[3]), Number(words[4]));
					// Each of the three touches lasts exactly one frame. Only the Moved touch
					// carries a delta, to - from: a swipe from 100,100 to 400,100 gives (300, 0).
					Touch(new Touch { phase = TouchPhase.Began, position = from });
					Touch(new Touch { phase = TouchPhase.Moved, position = to, deltaPosition = to - from });
					Touch(new Touch { phase = TouchPhase.Ended, position = to, tapCount = 1 });
					break;
				case "tap":
					Vector2 at = new Vector2(Number(words[1]), Number(words[2]));
					// A tap is a Began touch then an Ended touch at the same point, one frame
					// each, with no Moved phase between them.
					Touch(new Touch { phase = TouchPhase.Began, position = at });
					Touch(new Touch { phase = TouchPhase.Ended, position = at, tapCount = 1 });
					break;
				case "drag":
					Vector3 start = new Vector3(Number(words[1]), Number(words[2])), end = new Vector3(Number(words[3]), Number(words[4]));
					// A finger's pace: at most 20 pixels a frame.
					int steps = Math.Max(10, Mathf.RoundToInt((end - start).magnitude / 20));
					// Worked example: 0,0 to 300,400 is 500 px, so steps = 25 and 26 points are
					// each held for 0.02 s. A 100 px drag rounds to 5 and is raised to 10 steps of
					// 10 px. Because i runs to steps inclusive, the last point is end itself.
					for (int i = 0; i <= steps; i++)
					{
						Input.SetMouse(start + (end - start) * ((float)i / steps), true);
						Frames(0.02f);
					}
					// The button comes up at the end point, and one more 0.02 s of frames lets
					// scripts see the release.
					Input.SetMouse(end, false);
					Frames(0.02f);
					break;
				case "wait": Frames(Number(words[1])); break;
				case "show": Console.Write(Show()); break;
				// Only sets the flag. Main stops before reading another line, and Frames also
				// checks the flag, so a quit requested by the game during a wait ends that wait
				// early.
				case "quit": Application.quitRequested = true; break;
				default: Console.WriteLine("unknown command: " + words[0] + " (click, key, swipe, tap, drag, wait, show, quit)"); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is OverflowException || e is InvalidCastException)
		{
			// Only argument errors become this line: too few words, unparsable numbers, or
			// conversion failures in Click. Other exceptions are not caught here.
			Console.WriteLine("bad argument: " + line);
		}
	}

	/// <summary>The keys a player can hold.</summary>
	static readonly string[] keys = { "up", "down", "left", "right", "space", "escape" };

	/// <summary>
	/// Always uses '.' as the decimal point, whatever the machine's locale.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static void Frames(float seconds)
	{
		// With the 1/50 s step, `wait 1` runs 50 frames and `wait 0.005` rounds to none.
		for (int i = 0; i < Mathf.RoundToInt(seconds / Time.fixedStep) && !Application.quitRequested; i++) Engine.Frame();
	}

	static void Touch(Touch touch)
	{
		// The touch list is replaced, not appended to, so a gesture never has two touches at once.
		Input.touches = new[] { touch };
		Engine.Frame();
	}

	/// <summary>A UI button's onClick: calls a public method of the scene object that holds the script.</summary>
	static void Click(string target, string argument)
	{
		string[] parts = target.Split('.');
		// Matches scripts by exact type name across the whole tree, inactive objects included.
		// Anything under a Prefabs object is a template and is skipped. An active match sorts
		// first (true before false in descending order); otherwise the first inactive match is
		// used.
		var script = Scene.Root.GetComponentsInChildren<MonoBehaviour>(true).Where(m => m.GetType().Name == parts[0] && !Prefab(m.transform))
			.OrderByDescending(m => m.gameObject.activeInHierarchy).FirstOrDefault();
		// A target without exactly one dot, such as "MainMenuScript" or "A.B.C", leaves method
		// null and is reported as having no public method, or no script.
		MethodInfo method = parts.Length == 2 ? script?.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance) : null;
		if (method == null)
		{
			Console.WriteLine(script == null ? "no script " + parts[0] + " in the scene" : "no public method " + target);
			return;
		}
		var parameters = method.GetParameters();
		// The argument must match the signature: none for a parameterless method, one for a
		// one-parameter method. More parameters, or a mismatch either way, become "bad argument"
		// in Run.
		if (parameters.Length > 1 || (parameters.Length == 1) != (argument != null)) throw new FormatException();
		// The word is converted to the parameter's type, so "Script.Method 3" against an int
		// parameter passes 3. An unconvertible word throws FormatException, InvalidCastException
		// or OverflowException, all caught in Run.
		object[] values = parameters.Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		// Exceptions thrown inside the called method arrive wrapped in TargetInvocationException.
		// They are logged as an error and do not reach Run's catch.
		try { method.Invoke(script, values); }
		catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + " in " + target + ": " + e.InnerException.Message); }
	}

	/// <summary>
	/// Walks up the parents. It returns true if this transform or any ancestor is named Prefabs,
	/// and false once it passes the top (a null parent).
	/// </summary>
	static bool Prefab(Transform t) => t != null && (t.name == "Prefabs" || Prefab(t.parent));

	/// <summary>The panels `show` names even when they hold no text.</summary>
	static readonly string[] screens = { "Title", "MainMenu", "VolumePanel", "LikePanel", "GooglePanel", "PlayOptions", "HelpPopup", "IntroPopup", "DailyReward",
		"ExitGame", "GameOverPanel", "GameOverNew", "HighScorePanel", "Shop", "GameplayButtons", "MoveButtons" };

	static bool Away(GameObject panel)
	{
		// A panel counts as away if its Animator holds any of the three bools true, or if its
		// position lies beyond half the screen in x or y. The halves use integer division, so a
		// width of 1080 gives 540.
		var anim = panel.GetComponent<Animator>();
		foreach (var flag in new[] { "IsTitleQuadReturn", "IsMainMenuReturn", "IsGameOverAppear" })
			if (anim != null && anim.GetBool(flag)) return true;
		Vector3 p = panel.transform.position;
		return Math.Abs(p.x) > Screen.width / 2 || Math.Abs(p.y) > Screen.height / 2;
	}

	/// <summary>The colour of the player's face that points that way.</summary>
	public static string Face(CubeRoll player, Vector3 way) =>
		player.GetComponentsInChildren<PlateCollisionCheck>().OrderByDescending(f => Vector3.Dot(f.transform.position - player.transform.position, way)).First().tag;

	/// <summary>The screen as text: the panels in view and their texts, the board, the player.</summary>
	public static string Show()
	{
		var text = new StringBuilder();
		var gc = GameController.gameCntrlScr;
		string run = gc.isTraining ? "training" : gc.isArcade ? "arcade" : "none";
		// The time is shown to two decimals, and the time scale only when it is not 1, e.g. "--
		// 3.20 s; run: arcade, game over".
		text.AppendLine($"-- {Time.time:0.00} s{(Time.timeScale == 1 ? "" : ", time scale " + Time.timeScale)}; run: {run}{(gc.gameOver ? ", game over" : "")}");
		// While the main camera's object is inactive, only the splash line is printed.
		if (!MainCamScript.ptr.gameObject.activeInHierarchy) return text.AppendLine("  splash screen").ToString();
		var canvas = Scene.Root.transform.Cast<Transform>().First(t => t.name == "Canvas");
		// Panels come from three levels: the Canvas's own children, the children of its first
		// child (Buttons in Scene), and the children of Gameplay. The scene must keep those names
		// and that child order.
		foreach (Transform panel in canvas.Cast<Transform>().Concat(canvas.GetChild(0).Cast<Transform>()).Concat(canvas.Cast<Transform>().First(t => t.name == "Gameplay").Cast<Transform>()))
		{
			// The two containers are skipped themselves, since their children are listed as panels
			// of their own.
			if (!panel.gameObject.activeInHierarchy || panel.name == "Buttons" || panel.name == "Gameplay" || Away(panel.gameObject)) continue;
			// A text counts only if it is non-empty, not fully transparent and not itself away.
			// Each one shows as "name text".
			var texts = panel.gameObject.GetComponentsInChildren<Text>().Where(t => t.text != "" && t.color.a > 0 && !Away(t.gameObject)).Select(t => t.name + " " + t.text);
			// Panels in the screens list are named even without texts; other panels appear only
			// when they have some.
			if (texts.Any() || screens.Contains(panel.name)) text.AppendLine("  " + panel.name + (texts.Any() ? ": " + string.Join(" | ", texts) : ""));
			// Child 0 of CoinBuyParent is the Gold object built in Scene, so this reports which of
			// the two coin-buy images is on.
			if (panel.name == "MainMenu") text.AppendLine("  CoinBuy: " + (CoinBuyParentScript.ptr.transform.GetChild(0).gameObject.activeSelf ? "gold" : "grey"));
		}
		foreach (var label in GUI.labels) text.AppendLine("  overlay: " + label);
		var player = CubeRoll.ptr != null && CubeRoll.ptr.gameObject.activeInHierarchy ? CubeRoll.ptr : null;
		// The board is shown only during a training or arcade run, or while the player object is
		// active.
		if (!gc.isArcade && !gc.isTraining && player == null) return text.ToString();
		var cells = new Dictionary<(int, int), string>();
		// Cells are keyed by rounded x and z with y ignored, so a plate and the cube above it
		// share a cell.
		string Cell(Vector3 p) => $"{Mathf.RoundToInt(p.x)},{Mathf.RoundToInt(p.z)}";
		void Put(Vector3 p, string what)
		{
			var key = (Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.z));
			// Several objects in one cell are joined with '+' in the order they are put: plates,
			// enemies, coins, spikes, then YOU, e.g. "red+YOU".
			cells[key] = cells.TryGetValue(key, out var was) ? was + "+" + what : what;
		}
		// A plate's state adds !, !! or !!! for NearingDeath, OnTheEdge and Death.
		foreach (var plate in UnityEngine.Object.FindObjectsOfType<PlateExploder>())
			Put(plate.transform.position, plate.tag + (plate.plateState == "NearingDeath" ? "!" : plate.plateState == "OnTheEdge" ? "!!" : plate.plateState == "Death" ? "!!!" : ""));
		foreach (var enemy in UnityEngine.Object.FindObjectsOfType<EnemyAI>()) Put(enemy.transform.position, "ENEMY");
		foreach (var coin in UnityEngine.Object.FindObjectsOfType<CoinCreator>()) Put(coin.transform.position, "COIN");
		foreach (var spike in UnityEngine.Object.FindObjectsOfType<SpikeHazardScript>()) Put(spike.transform.position, "SPIKE");
		if (player != null) Put(player.transform.position, "YOU");
		text.AppendLine("  board (x -6..6 across, z 6 at the top):");
		// Only the 16 tile centres are printed: z 6, 2, -2, -6 from top to bottom and x -6, -2, 2,
		// 6 across. Anything whose rounded position falls elsewhere, such as 0,0, is not shown.
		// Each cell is padded to 17 characters.
		for (int z = 6; z >= -6; z -= 4)
			text.AppendLine("   " + string.Concat(Enumerable.Range(0, 4).Select(i => (cells.TryGetValue((i * 4 - 6, z), out var c) ? c : ".").PadRight(17) + " ")));
		if (player != null)
		{
			// This local Face hides Program.Face, which is why the call inside it is qualified.
			string Face(Vector3 way) => Program.Face(player, way);
			// A way's face is the child face with the largest dot product against that way. By
			// this line's pairing, a roll up maps to +x, down to -x, left to +z and right to -z.
			text.AppendLine($"  you: at {Cell(player.transform.position)}, {Face(Vector3.down)} face down, health {player.playerHealth}; " +
				$"a roll puts down: up {Face(Vector3.right)}, down {Face(Vector3.left)}, left {Face(Vector3.forward)}, right {Face(Vector3.back)}");
		}
		return text.ToString();
	}
}
