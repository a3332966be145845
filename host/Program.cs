// The host: it does the engine's part for the game's scripts. It registers how each level is built, runs
// frames of 1/60 s and turns typed commands into input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host {
	const float Frame = 1f / 60;

	/// <summary>Sets up a fresh engine with the level builders and loads the first level, Splash.</summary>
	public static void Start (string[] args, string dataFolder) {
		Engine.Reset ();
		Application.dataPath = Path.Combine (dataFolder, "Data");
		Application.persistentDataPath = dataFolder;
		Directory.CreateDirectory (Application.dataPath);
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--android")
				Application.platform = RuntimePlatform.Android;
			else if (args [i] == "--seed" && i + 1 < args.Length)
				UnityEngine.Random.seed = int.Parse (args [++i]);
		}
		PlayerPrefs.Load ();
		Input.MoveMouse (Centre);
		MenuLevels.Register ();
		CampaignLevels.Register ();
		TutorialLevel.Register ();
		GameLevels.Register ();
		MisionLevels.Register ();
		Engine.LoadLevelNow ("Splash");
	}

	public static void Main (string[] args) {
		string data = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "zombie-host");
		Start (args, data);
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine ()) != null)
			if (!Execute (line))
				break;
		PlayerPrefs.Save ();
	}

	/// <summary>Runs frames for the given game time.</summary>
	public static void Wait (float seconds) {
		int frames = Math.Max (1, (int)Math.Round (seconds / Frame));
		for (int i = 0; i < frames && !Engine.quitRequested; i++)
			Engine.Step ();
	}

	/// <summary>Carries out one command line; false for quit.</summary>
	public static bool Execute (string line) {
		string[] w = line.Trim ().Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		try {
			switch (w [0]) {
			case "tap":
				Click (0, ScreenPoint (w [1]));
				break;
			case "rtap":
				Click (1, Centre);
				break;
			case "drag": {
				Vector3 from = ScreenPoint (w [1]), by = new Vector3 (Number (w [2]), Number (w [3]), 0);
				Input.MoveMouse (from);
				Input.PressMouse (0);
				Engine.Step ();
				for (int i = 1; i <= 30; i++) {
					Input.MoveMouse (from + by * (i / 30f));
					Engine.Step ();
				}
				Input.ReleaseMouse (0);
				Engine.Step ();
				break;
			}
			case "touch": {
				Vector2 at = ScreenPoint (w [1]) + (w.Length > 4 ? new Vector3 (Number (w [3]), Number (w [4]), 0) : Vector3.zero);
				float seconds = w.Length > 2 ? Number (w [2]) : 0;
				Input.SetTouches (new Touch { position = at, phase = TouchPhase.Began });
				Engine.Step ();
				for (float t = Frame; t < seconds; t += Frame) {
					Input.SetTouches (new Touch { position = at, phase = TouchPhase.Stationary });
					Engine.Step ();
				}
				Input.SetTouches (new Touch { position = at, phase = TouchPhase.Ended });
				Engine.Step ();
				break;
			}
			case "key":
				// The second frame starts what the key opened.
				Input.PressKey ((KeyCode)Enum.Parse (typeof(KeyCode), w [1], true));
				Engine.Step ();
				Engine.Step ();
				break;
			case "axis":
				Input.SetAxis ("Horizontal", Number (w [1]));
				Input.SetAxis ("Vertical", Number (w [2]));
				Wait (Number (w [3]));
				Input.SetAxis ("Horizontal", 0);
				Input.SetAxis ("Vertical", 0);
				break;
			case "look": {
				Vector3 target = Find (w [1]).transform.position;
				foreach (string name in new[] { "Player", "Main Camera" }) {
					GameObject go = GameObject.Find (name);
					if (go != null)
						go.transform.LookAt (target);
				}
				// The mouse rests on the screen centre, where the view now points.
				Input.MoveMouse (Centre);
				Engine.Step ();
				break;
			}
			case "wait":
				Wait (Number (w [1]));
				break;
			case "focus":
				Engine.Focus (w [1] == "on");
				Engine.Step ();
				break;
			case "load":
				// The second frame starts the new level's scripts.
				Application.LoadLevel (w [1]);
				Engine.Step ();
				Engine.Step ();
				break;
			case "show":
				foreach (string l in Show ())
					Engine.log (l);
				break;
			case "quit":
				return false;
			default:
				Engine.log ("unknown command: " + w [0]);
				break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is InvalidOperationException) {
			Engine.log ("cannot " + line.Trim () + ": " + e.Message);
		}
		return true;
	}

	static Vector3 Centre { get { return new Vector3 (Screen.width / 2, Screen.height / 2, 0); } }

	// A mouse button pressed at a screen point for a frame, then released for a frame.
	static void Click (int button, Vector3 at) {
		Input.MoveMouse (at);
		Input.PressMouse (button);
		Engine.Step ();
		Input.ReleaseMouse (button);
		Engine.Step ();
	}

	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	static GameObject Find (string name) {
		GameObject go = GameObject.Find (name);
		if (go == null)
			throw new InvalidOperationException ("no active object " + name);
		return go;
	}

	/// <summary>Where NAME is on the screen: its GUI rect's centre, else its collider's or its own point as the main camera sees it.</summary>
	public static Vector3 ScreenPoint (string name) {
		GameObject go = Find (name);
		if (go.guiTexture != null)
			return go.guiTexture.GetScreenRect ().center;
		if (go.guiText != null)
			return go.guiText.GetScreenRect ().center;
		Vector3 p = go.collider != null ? go.transform.TransformPoint (go.collider.center) : go.transform.position;
		if (Camera.main == null)
			throw new InvalidOperationException ("no camera looks at " + name);
		Vector3 s = Camera.main.WorldToScreenPoint (p);
		return new Vector3 (s.x, s.y, 0);
	}

	/// <summary>The level's name, then each shown text and sprite frame by object path.</summary>
	public static string[] Show () {
		var lines = new System.Collections.Generic.List<string> { "level " + Application.loadedLevelName };
		foreach (GameObject go in Engine.ActiveObjects ()) {
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent)
				path = t.name + "/" + path;
			if (go.GetComponent<TextMesh> () != null && (go.renderer == null || go.renderer.enabled))
				lines.Add (path + ": " + go.GetComponent<TextMesh> ().text.Replace ("\n", "\\n"));
			if (go.guiText != null && go.guiText.enabled)
				lines.Add (path + ": " + go.guiText.text.Replace ("\n", "\\n"));
			exSpriteAnimation a = go.GetComponent<exSpriteAnimation> ();
			if (a != null)
				lines.Add (path + ": frame " + (a.clipName ?? "default") + " " + a.frame);
		}
		return lines.ToArray ();
	}
}
