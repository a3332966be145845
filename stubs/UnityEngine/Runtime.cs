// Stand-in for the game engine (UnityEngine 4.x): input set by the host each frame, screen, time, random
// numbers, the log, saved preferences and the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine {

	/// <summary>
	/// Imitates the engine's runtime for a host that sets input, advances time and swaps levels;
	/// KeyCode has only None and Escape, far fewer keys than Unity's.
	/// </summary>
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, WindowsEditor, Android, IPhonePlayer }

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static Dictionary<string, float> axes = new Dictionary<string, float> ();
		static Touch[] touchList = new Touch[0];

		public static Vector3 mousePosition { get; private set; }

		// What the host sets before a frame; presses, releases, keys and touches last that one frame.
		public static void MoveMouse (Vector3 position) { mousePosition = position; }
		// A button already held does not go down again.
		public static void PressMouse (int button) { down [button] |= !held [button]; held [button] = true; }
		public static void ReleaseMouse (int button) { held [button] = false; up [button] = true; }
		public static void PressKey (KeyCode key) { keys.Add (key); }
		public static void SetAxis (string name, float value) { axes [name] = value; }
		// On a touch device the first touch also stands for the left mouse button, as the engine does.
		public static void SetTouches (params Touch[] touches) {
			touchList = touches;
			if (touches.Length == 0 || Application.platform != RuntimePlatform.Android)
				return;
			mousePosition = touches [0].position;
			if (touches [0].phase == TouchPhase.Began)
				PressMouse (0);
			else if (touches [0].phase == TouchPhase.Ended || touches [0].phase == TouchPhase.Canceled)
				ReleaseMouse (0);
		}

		internal static void Reset () {
			EndFrame ();
			held = new bool[3];
			axes.Clear ();
			mousePosition = Vector3.zero;
		}
		internal static void EndFrame () {
			down = new bool[3]; up = new bool[3];
			keys.Clear ();
			touchList = new Touch[0];
		}

		public static bool GetMouseButton (int button) { return held [button]; }
		public static bool GetMouseButtonDown (int button) { return down [button]; }
		public static bool GetMouseButtonUp (int button) { return up [button]; }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
		public static float GetAxis (string name) { float v; return axes.TryGetValue (name, out v) ? v : 0; }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return touchList.ToArray (); } }
		public static Touch GetTouch (int index) { return touchList [index]; }
	}

	public static class Screen {
		/// <summary>
		/// These are fixed at 1024 by 572 and can be written, unlike Unity, where width and height
		/// are read-only and follow the real screen.
		/// </summary>
		public static int width = 1024;
		public static int height = 572;
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float fixedDeltaTime = 0.02f;

		internal static void Reset () { deltaTime = 1f / 60; time = 0; realtimeSinceStartup = 0; }
		/// <summary>
		/// Each frame lasts exactly 1/60 s here, and realtimeSinceStartup grows by the same step,
		/// unlike Unity, which measures real elapsed time.
		/// </summary>
		internal static void Advance () {
			deltaTime = 1f / 60;
			time += deltaTime;
			realtimeSinceStartup += deltaTime;
		}
		static Time () { Reset (); }
	}

	public static class Random {
		static int seed_;
		/// <summary>
		/// This starts from seed 0, so each run repeats the same numbers, unlike Unity, whose
		/// starting seed varies between runs.
		/// </summary>
		static System.Random rng = new System.Random (0);

		public static int seed { get { return seed_; } set { seed_ = value; rng = new System.Random (value); } }

		// Whole numbers: max excluded (from max+1 to min when max < min); min when they are equal.
		public static int Range (int min, int max) {
			if (min == max)
				return min;
			return min < max ? rng.Next (min, max) : max + 1 + rng.Next (min - max);
		}
		/// <summary>
		/// This never returns max, because NextDouble stays below 1, unlike Unity's float Range,
		/// which can include max.
		/// </summary>
		public static float Range (float min, float max) { return min + (max - min) * (float)rng.NextDouble (); }
	}

	public static class Debug {
		public static void Log (object message) { Engine.log (message == null ? "Null" : message.ToString ()); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object> ();
		static string file { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		public static int GetInt (string key, int defaultValue) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat (string key, float defaultValue) { object v; return values.TryGetValue (key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void SetFloat (string key, float value) { values [key] = value; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteAll () { values.Clear (); }

		static string Escape (string s) { return s.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n").Replace ("\r", "\\r"); }
		static string Unescape (string s) {
			var b = new StringBuilder ();
			for (int i = 0; i < s.Length; i++) {
				if (s [i] == '\\' && i + 1 < s.Length) {
					char c = s [++i];
					b.Append (c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				} else
					b.Append (s [i]);
			}
			return b.ToString ();
		}

		/// <summary>Writes every value to a file under persistentDataPath, one "type TAB key TAB value" a line.</summary>
		public static void Save () {
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllLines (file, values.Select (p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Escape (p.Key) + "\t"
				+ Escape (Convert.ToString (p.Value, CultureInfo.InvariantCulture))));
		}

		/// <summary>Reads back what Save wrote (the host calls it at its start).</summary>
		public static void Load () {
			values.Clear ();
			if (!File.Exists (file))
				return;
			foreach (string line in File.ReadAllLines (file)) {
				string[] p = line.Split ('\t');
				if (p.Length != 3)
					continue;
				string key = Unescape (p [1]), v = Unescape (p [2]);
				values [key] = p [0] == "i" ? int.Parse (v, CultureInfo.InvariantCulture) : p [0] == "f" ? (object)float.Parse (v, CultureInfo.InvariantCulture) : v;
			}
		}
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		/// <summary>The game's data folder; the host chooses it.</summary>
		public static string dataPath = Path.Combine (Path.GetTempPath (), "game", "Data");
		public static string persistentDataPath = Path.Combine (Path.GetTempPath (), "game", "persistent");
		public static string loadedLevelName { get; internal set; }

		// The level swaps at the end of the frame; an unknown name is logged and nothing changes.
		public static void LoadLevel (string name) {
			if (!Engine.levels.ContainsKey (name))
				Engine.log ("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			else
				Engine.pendingLevel = name;
		}

		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Engine.log ("[url] " + url); }
		/// <summary>
		/// Only logs and sets a flag for the host, where Unity ends the player.
		/// </summary>
		public static void Quit () {
			Engine.log ("[quit]");
			Engine.quitRequested = true;
		}
	}
}
