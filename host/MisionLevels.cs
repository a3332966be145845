// The host's builders for the missions Mision2 to Mision5, each on GameLevels.Common (camera, player, HUD,
// prefabs, "Controlador") plus the mission's own controller and objects. The player stands at (0, 1, 0)
// facing +z; the exits lie ahead of it, zombies beyond its sight, pickups beside the way.
using UnityEngine;

public static class MisionLevels {
	public static void Register () {
		Engine.RegisterLevel ("Mision2", Mision2);
		Engine.RegisterLevel ("Mision3", Mision3);
		Engine.RegisterLevel ("Mision4", Mision4);
		Engine.RegisterLevel ("Mision5", Mision5);
	}

	// Mission 2, only the selected zombies: 18 zombies in two staggered arcs ahead, of which the controller marks 15.
	static void Mision2 () {
		GameLevels.Parts p = GameLevels.Common ("Mision2");
		ControllerMision2 c = GameLevels.Controller<ControllerMision2> (p);
		c.indicador = p.Marker;
		c.chargers = 6; // the scene's count: the script's 0 would remove every pickup
		for (int i = 0; i < 18; i++)
			Ahead ("Zombie" + (i + 1), -60 + 7 * i, i % 2 == 0 ? 20 : 27);
		Pickups ();
		GameLevels.Transicion ();
	}

	// Mission 3, escape in time: the countdown (as long as the controller's time) with its two looping ticks on the
	// camera (the short one from the start), the gate and the door ahead.
	static void Mision3 () {
		GameLevels.Parts p = GameLevels.Common ("Mision3");
		ControllerMision3 c = GameLevels.Controller<ControllerMision3> (p);
		GameObject clock = Build.GuiText ("CountDown", 0, 0);
		clock.guiText.fontSize = 40;
		CountDown count = clock.AddComponent<CountDown> ();
		count.timeToPass = c.time;
		count.explosion = p.Explosion;
		AudioSource[] camera = p.Camera.GetComponents<AudioSource> ();
		camera [3].loop = camera [4].loop = true;
		camera [3].playOnAwake = true;
		Exit ();
		Guards ();
		Pickups ();
		GameLevels.Transicion ();
	}

	// Mission 4, escape with 2 lives: the gate and the door ahead, the exit sign over the door.
	static void Mision4 () {
		GameLevels.Parts p = GameLevels.Common ("Mision4");
		GameLevels.Controller<ControllerMision4> (p);
		Exit ();
		GameLevels.ExitSign (0, 4, 40);
		Guards ();
		Pickups ();
		GameLevels.Transicion ();
	}

	// Mission 5, big zombies: the controller's ten zombies in an arc ahead, which it scales up.
	static void Mision5 () {
		GameLevels.Parts p = GameLevels.Common ("Mision5");
		ControllerMision5 c = GameLevels.Controller<ControllerMision5> (p);
		for (int i = 0; i < c.zombiesInLevel; i++)
			Ahead ("Zombie" + (i + 1), -54 + 12 * i, 22);
		Pickups ();
		GameLevels.Transicion ();
	}

	// The gate (it rises once the player enters its trigger, with its sound) at z 30 and the door (its threshold at
	// z 40, its trigger above it), both trigger volumes on the layer rays ignore (2), as shots and MouseLookCH's ray
	// pass through them.
	static void Exit () {
		GameObject gate = Build.Obj ("Reja", null, 0, 2, 30).Box (6, 4, 1, true);
		gate.layer = 2;
		gate.Sounds (1);
		gate.With<ArcoCorredero> ();
		GameObject door = Build.Obj ("Puerta", null, 0, 0, 40).Box (6, 4, 2, true).With<Final_Mision> ();
		door.layer = 2;
		door.GetComponent<BoxCollider> ().center = new Vector3 (0, 2, 0);
	}

	// Three zombies beside the way to the exit, beyond sight of it.
	static void Guards () {
		Ahead ("Zombie1", -60, 30);
		Ahead ("Zombie2", 50, 35);
		Ahead ("Zombie3", -40, 45);
	}

	// A zombie at the given distance from the player, the given degrees right of straight ahead.
	static void Ahead (string name, float degrees, float distance) {
		double a = degrees * Mathf.Deg2Rad;
		GameLevels.Zombie<IAZombieRapido> (name, distance * (float)System.Math.Sin (a), 1, distance * (float)System.Math.Cos (a));
	}

	// Three pickups per group, which the controller trims to the weapon's share.
	static void Pickups () {
		for (int g = 1; g <= 3; g++)
			for (int i = 0; i < 3; i++)
				GameLevels.Charger ("Charger", "chargergroup" + g, (g - 2) * 8 + 3, 5 + 3 * i);
	}
}
