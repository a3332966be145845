// One game session for a test: a fresh engine, empty PlayerPrefs in a folder of its own, the host's levels,
// and the engine's log kept as lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Session {
	public readonly List<string> Log = new List<string> ();
	public readonly string Folder = Path.Combine (Path.GetTempPath (), "zombie-tests", Guid.NewGuid ().ToString ("N"));

	/// <summary>Starts the host on Splash; prefs run before the first level is built, after the engine is reset.</summary>
	public Session (Action prefs = null, params string[] args) {
		Engine.log = Log.Add;
		Host.Start (args, Folder);
		// The game's statics outlive a level, as they outlive a scene; each session starts them as the scripts declare them.
		AssemblyCSharp.PauseMode.enabled = false;
		CampaignCam.MISION_TO_UNLOCK = CampaignCam.STARS = -1;
		Controlador.survivalCode = 1;
		Estats.life = 10;
		Shoot.flag_recargar = Point.flagPoint = false;
		if (prefs != null)
			prefs ();
	}

	/// <summary>Runs host commands, one per line.</summary>
	public Session Run (params string[] commands) {
		foreach (string c in commands)
			Host.Execute (c);
		return this;
	}

	public string Level { get { return Application.loadedLevelName; } }

	/// <summary>The text `show` prints for the object path, or null.</summary>
	public string Shown (string path) {
		string line = Host.Show ().FirstOrDefault (l => l.StartsWith (path + ": "));
		return line == null ? null : line.Substring (path.Length + 2);
	}

	public void NoErrors () {
		Assert.DoesNotContain (Log, l => l.Contains ("Exception:") || l.Contains ("has no receiver"));
	}
}
