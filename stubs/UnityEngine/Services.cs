// Stand-in for the Unity engine's static services: Time (a fixed step), Input (state the host sets
// before a frame), Application and the device (printed), Screen, QualitySettings, Debug, PlayerPrefs
// (kept in a file), the immediate-mode GUI (labels kept for the host to print), Social (sign-in
// succeeds; reports are kept) and the Android Java bridge (the share intent is printed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The game caps the frame rate at 50: each frame is 1/50 s times timeScale.</summary>
		public const float fixedStep = 0.02f;
		public static float deltaTime = fixedStep, time, timeScale = 1;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public int tapCount;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();
		static bool mouseHeld, mouseDown, mouseUp;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];

		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString().ToLowerInvariant());
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

		/// <summary>Host side: presses or releases a key by name ("up", "space", "escape"...).</summary>
		public static void SetKey(string name, bool down)
		{
			if (down && held.Add(name)) pressed.Add(name);
			if (!down) held.Remove(name);
		}
		/// <summary>Host side: the mouse for the next frame.</summary>
		public static void SetMouse(Vector3 position, bool down)
		{
			mousePosition = position;
			mouseDown = down && !mouseHeld;
			mouseUp = !down && mouseHeld;
			mouseHeld = down;
		}
		internal static void EndFrame()
		{
			pressed.Clear();
			mouseDown = mouseUp = false;
			touches = new Touch[0];
		}
		internal static void Reset()
		{
			held.Clear();
			mouseHeld = false;
			mousePosition = Vector3.zero;
			EndFrame();
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		/// <summary>Set by Quit: the host ends after the frame.</summary>
		public static bool quitRequested;
		public static void OpenURL(string url) => Console.WriteLine("[browser] opens " + url);
		public static void Quit() { Console.WriteLine("[application] quit"); quitRequested = true; }
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	/// <summary>Values kept in memory and written to a file on Save; the file (PLAYERPREFS_FILE, else
	/// game.prefs in the working folder) is read back at start.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "game.prefs";

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value.ToString();
		public static void SetFloat(string key, float value) => values[key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);

		public static void Save() => File.WriteAllLines(FilePath, values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (var line in File.ReadAllLines(FilePath))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) values[Uri.UnescapeDataString(line.Substring(0, eq))] = Uri.UnescapeDataString(line.Substring(eq + 1));
			}
		}
	}

	public enum TextAnchor { UpperLeft }
	public class GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}
	public static class GUI
	{
		/// <summary>The labels drawn in the last OnGUI pass.</summary>
		public static readonly List<string> labels = new List<string>();
		public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	/// <summary>The social platform: sign-in succeeds; reported scores and achievements are kept.</summary>
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public void Authenticate(Action<bool> callback) => callback(true);
		}
		public static ILocalUser localUser { get; } = new LocalUser();
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static void ReportScore(long score, string board, Action<bool> callback) { scores[board] = score; callback(true); }
		public static void ReportProgress(string achievement, double progress, Action<bool> callback) { achievements[achievement] = progress; callback(true); }
		public static void ShowAchievementsUI() => Console.WriteLine("[achievements] " + (achievements.Count == 0 ? "none yet" : string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%"))));
		internal static void ShowLeaderboardUI(string board) => Console.WriteLine("[leaderboard] " + board + ": " + (scores.TryGetValue(board, out long s) ? s.ToString() : "no score yet"));
	}

	/// <summary>The Android Java bridge: objects record their calls; starting an activity prints the intent.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;
		readonly List<string> extras = new List<string>();
		string action, type;
		public AndroidJavaObject(string className) { this.className = className; }

		public T GetStatic<T>(string field) => (T)(typeof(T) == typeof(string) ? (object)(className + "." + field) : new AndroidJavaObject(className + "." + field));
		public T Call<T>(string method, params object[] args) { Call(method, args); return (T)(object)this; }
		public void Call(string method, params object[] args)
		{
			if (method == "setAction") action = (string)args[0];
			else if (method == "setType") type = (string)args[0];
			else if (method == "putExtra") extras.Add(args[0] + " = " + args[1]);
			else if (method == "startActivity" && args[0] is AndroidJavaObject intent)
				Console.WriteLine("[share] " + intent.action + " (" + intent.type + ")" + string.Concat(intent.extras.Select(e => "\n  " + e)));
		}
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
