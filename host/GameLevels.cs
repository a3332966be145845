// The host's builders for the gameplay levels SurvivalMision and Mision1, and the part every gameplay level
// shares (Common), which host/MisionLevels.cs builds Mision2 to Mision5 on.
using UnityEngine;

public static class GameLevels {

	/// <summary>What Common built: the objects and prefabs a level's own builder wires into its controller.</summary>
	public class Parts {
		public GameObject Player, Camera, Mundo, Controlador;
		// Prefabs
		public GameObject PauseMenu, Informer, Cumplida, Fallida, Ocultador, Muerte, Explosion, Flame, Marker;
		public GameObject Blood, BloodJet, DeathParticles, Shell, Blast;
	}

	/// <summary>The prefabs of the level being built (zombies take their death particles from it).</summary>
	public static Parts Current;

	public static void Register () {
		Engine.RegisterLevel ("SurvivalMision", Survival);
		Engine.RegisterLevel ("Mision1", Mision1);
	}

	// Common (level): builds what SurvivalMision and Mision1..5 share (camera, player and weapons, Mundo: a 120 x 10 x 120 hall, HUD, prefabs, and an empty "Controlador" with its AudioSource, to which the level adds its controller script and prefabs); the player's eyes are at (0, 1.7, 0) facing +z, the floor's top is y 0.
	public static Parts Common (string level) {
		bool survival = level == "SurvivalMision";
		Parts p = Current = new Parts ();

		// Prefabs first: the HUD and the controllers refer to them.
		p.PauseMenu = Build.Prefab (PauseMenu ());
		p.Informer = Hud ("MisionInformer", 600, 200).With<MisionInformation> ();
		Build.GuiText ("Text", 0, 0, "", p.Informer.transform).With<InformationText> ().guiText.fontSize = 20;
		p.Informer = Build.Prefab (p.Informer);
		p.Cumplida = Build.Prefab (Banner ("ArmaDesbloqueada", 512, 128).With<MisionCumplida> ());
		Child (p.Cumplida, "Text").With<MisionCumplidaText> ();
		p.Fallida = Build.Prefab (Banner ("ArmaBloqueada", 512, 128).With<MisionFallida> ());
		Child (p.Fallida, "Text").With<MisionFallidaText> ();
		p.Ocultador = Build.Prefab (Overlay ("ocultador").With<MuerteDifuminada> ());
		p.Muerte = Build.Prefab (Overlay ("MuerteDifuminada").With<MuerteDifuminada> ());
		p.Blast = Build.Prefab (Build.Obj ("Explosion"));
		p.Explosion = Build.Prefab (Build.Obj ("ExplosionDiegoln"));
		p.Explosion.Sounds (3);
		ExplosionDiegoln blasts = p.Explosion.AddComponent<ExplosionDiegoln> ();
		blasts.explosion1 = blasts.explosion2 = blasts.explosion3 = p.Blast;
		p.Flame = Build.Prefab (Build.Obj ("Llama"));
		p.Marker = Build.Prefab (Build.Obj ("Seleccionador").With<Seleccionador> ());
		p.Blood = Build.Prefab (Build.Obj ("SangreNormal"));
		p.BloodJet = Build.Prefab (Build.Obj ("SangreChorro"));
		p.DeathParticles = Build.Prefab (Build.Obj ("ParticulasMuerte"));
		p.Shell = Build.Obj ("Shell").Box (0.02f, 0.02f, 0.05f).With<Rigidbody> ();
		p.Shell.Sounds (1);
		p.Shell = Build.Prefab (p.Shell.With<Shell> ());

		// The world: Mundo (hidden on failure), a closed hall, so that the rays from the screen centre and the
		// mouse always meet something.
		p.Mundo = Build.Obj ("Mundo");
		Build.Obj ("Suelo", p.Mundo.transform, 0, -0.5f, 0).Box (120, 1, 120);
		Build.Obj ("Techo", p.Mundo.transform, 0, 10.5f, 0).Box (120, 1, 120);
		for (int i = 0; i < 4; i++) {
			GameObject wall = Build.Obj ("Pared", p.Mundo.transform, i == 0 ? 60 : i == 1 ? -60 : 0, 5, i == 2 ? 60 : i == 3 ? -60 : 0);
			wall.Box (i < 2 ? 1 : 120, 10, i < 2 ? 120 : 1);
		}

		// The player: its collider and body, Estats' two sounds, the camera and the weapons; its scripts are the six
		// that a pause stops in survival (five in the missions, as Continuar's log line expects).
		// Its pivot is at eye height, where the camera is, so that MouseLookCH turns the view itself toward the
		// point under the mouse; the body (2 high) and the zombies' target are 0.7 lower.
		p.Player = Build.Obj ("Player", null, 0, 1.7f, 0);
		p.Player.tag = "Player";
		CapsuleCollider body = p.Player.AddComponent<CapsuleCollider> ();
		body.radius = 0.4f;
		body.center = new Vector3 (0, -0.7f, 0);
		p.Player.AddComponent<Rigidbody> ();
		p.Player.Sounds (2);
		Build.Obj ("tarGetBalaLook", p.Player.transform, 0, -0.7f, 0);
		p.Camera = Build.Obj ("Main Camera", p.Player.transform);
		p.Camera.tag = "MainCamera";
		p.Camera.AddComponent<Camera> ();
		p.Camera.Sounds (5, survival ? 0 : -1);
		if (survival)
			p.Camera.With<CameraSurvival> ();
		GameObject model = Build.Obj ("Armas", p.Camera.transform, 0.15f, -0.15f, 0.3f).With<WalkCam> ();
		string[] names = { "AK47", "Shotgun", "Pistola", "MP5", "Sniper", "Katana" };
		GameObject[] w = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			w [i] = Build.Obj (names [i], model.transform);
			Animation a = w [i].AddComponent<Animation> ();
			foreach (string clip in i == 5 ? new[] { "MeleeSwingRight", "MeleeSwingLeft" } : new[] { "Fire", "Reload" })
				a [clip].speed = 1;
		}
		GameObject canon = Build.Obj ("Canon", w [4].transform), hands = Build.Obj ("Manos", w [4].transform);
		Estats estats = p.Player.AddComponent<Estats> ();
		estats.ak47 = w [0]; estats.shotGun = w [1]; estats.pistola = w [2]; estats.mp5 = w [3]; estats.sniper = w [4]; estats.katana = w [5];
		p.Player.With<FirstPersonControllerCH> ().With<MouseLookCH> ().With<PlayerCollider> ();
		if (survival)
			p.Player.With<SurvivalPlayer> ();
		p.Player.With<WeaponBehaviorCh> ();

		// The HUD, laid out by its scripts from the 1024 x 572 design (insets in pixels, at the screen's origin).
		Text ("Bullets", 20).With<Bullets> ();
		Text ("Chargers", 20).With<Chargers> ();
		Text ("ZombiesKilled", 30).With<ZombiesKilled> ();
		Text ("ZombiesInLevel", 30).With<ZombiesInLevel> ();
		Hud ("SurvivalInfo", 300, 103).With<InfoTopLeft> ();
		Hud ("Mira", 32, 32).With<Mira> ();
		GameObject shoot = Hud ("ShootButton", 128, 128);
		shoot.Sounds (11);
		Shoot s = shoot.AddComponent<Shoot> ();
		shoot.With<ShotButton> ();
		s.shell = p.Shell.transform;
		s.AK47 = w [0].transform; s.ShootGun = w [1].transform; s.pistola = w [2].transform; s.mp5 = w [3].transform;
		s.sniperAnimation = w [4].transform; s.katanaAnimation = w [5].transform;
		s.lanzadorCasquillosAK47 = Build.Obj ("Casquillos", w [0].transform).transform;
		s.lanzadorCasquillosGun = Build.Obj ("Casquillos", w [1].transform).transform;
		s.lanzadorCasquillosPistola = Build.Obj ("Casquillos", w [2].transform).transform;
		s.lanzadorCasquillosMP5 = Build.Obj ("Casquillos", w [3].transform).transform;
		s.lanzadorCasquillosFranco = Build.Obj ("Casquillos", w [4].transform).transform;
		s.lanzadorGun = new Transform[7];
		for (int i = 0; i < 7; i++) {
			s.lanzadorGun [i] = Build.Obj ("Perdigon" + i, w [1].transform).transform;
			s.lanzadorGun [i].localRotation = Quaternion.Euler ((i % 3 - 1) * 2, (i - 3) * 2, 0);
		}
		s.salpicaduraSangreNormal = p.Blood;
		s.salpicaduraChorro = p.BloodJet;
		GameObject point = Hud ("PointButton", 96, 96);
		Point pt = point.AddComponent<Point> ();
		point.With<PointButtonAdapter> ();
		pt.ak47 = w [0].transform; pt.shotGun = w [1].transform; pt.pistola = w [2].transform; pt.mp5 = w [3].transform; pt.sniper = w [4].transform;
		pt.sniperCanon = canon;
		pt.hands = hands;
		Hud ("PauseButton", 64, 64).AddComponent<PauseButton> ().pauseMenu = p.PauseMenu;
		Hud ("PlayerInfo", 200, 40).With<PlayerInfo> ();
		GameObject damage = Hud ("PlayerDamage", 0, 0).With<PlayerDamage> ();
		damage.Sounds (1);
		Hud ("LeftTouchPad", 128, 128).With<LeftTouchPad> ().With<LeftJostick> ();
		Hud ("RightTouchPad", 512, 381).With<RightTouchPad> ().With<Rightjostick> ();

		// The controller's object, made after the HUD so that its script starts after Shoot's; the level adds the script.
		p.Controlador = Build.Obj ("Controlador");
		p.Controlador.Sounds (1);
		return p;
	}

	/// <summary>Adds the level's controller T to "Controlador" and hands it the shared prefabs it has fields for.</summary>
	public static T Controller<T> (Parts p) where T : MonoBehaviour {
		T c = p.Controlador.AddComponent<T> ();
		var prefabs = new System.Collections.Generic.Dictionary<string, GameObject> {
			{ "pauseMenu", p.PauseMenu }, { "ocultador", p.Ocultador }, { "misionCumplida", p.Cumplida },
			{ "misionFallida", p.Fallida }, { "informador", p.Informer }, { "informacion", p.Informer }, { "muerteDifuminada", p.Muerte }
		};
		foreach (var prefab in prefabs)
			if (typeof(T).GetField (prefab.Key) != null)
				typeof(T).GetField (prefab.Key).SetValue (c, prefab.Value);
		return c;
	}

	/// <summary>A zombie at (x, y, z) (its body's centre, about 1 above its feet; the head 1.1 higher) driven by the AI script T (IAZombieRapido, IAZombieDormido or IAZombieComiendo); Build.Prefab it for a prefab.</summary>
	public static GameObject Zombie<T> (string name, float x, float y, float z) where T : MonoBehaviour {
		GameObject z0 = Build.Obj (name, null, x, y, z);
		z0.tag = "zombie";
		MonoBehaviour ai = z0.AddComponent<T> ();
		typeof(T).GetField ("particlesDead").SetValue (ai, Current.DeathParticles.transform);
		if (!(ai is IAZombieRapido))
			z0.With<ZombieCollider> ();
		ZombieSound sound = z0.AddComponent<ZombieSound> ();
		sound.sMuerte1 = sound.sMuerte2 = sound.sMuerte3 = sound.sMuerte4 = sound.sMuerte5 = sound.sMuerte6 = Build.Clip ("muerte");
		sound.sAtaque1 = sound.sAtaque2 = sound.sAtaque3 = sound.sAtaque4 = sound.sAtaque5 = sound.sAtaque6 = Build.Clip ("ataque");
		sound.sHurt1 = sound.sHurt2 = sound.sHurt3 = sound.sHurt4 = sound.sHurt5 = sound.sHurt6 = Build.Clip ("herida");
		z0.AddComponent<Animation> ();
		z0.AddComponent<BoxCollider> ().size = new Vector3 (0.6f, 1.8f, 0.4f);
		CapsuleCollider capsule = z0.AddComponent<CapsuleCollider> ();
		capsule.radius = 0.35f;
		capsule.height = 1.8f;
		z0.With<CapsuleRotate> ();
		z0.AddComponent<Rigidbody> ();
		GameObject head = Build.Obj ("Cabeza", z0.transform, 0, 1.1f, 0);
		head.tag = "cabeza";
		head.AddComponent<SphereCollider> ().radius = 0.2f;
		TextureCh skin = z0.AddComponent<TextureCh> ();
		skin.one = new Texture2D (64, 64) { name = "zombie1" };
		skin.two = new Texture2D (64, 64) { name = "zombie2" };
		skin.three = new Texture2D (64, 64) { name = "zombie3" };
		z0.AddComponent<Renderer> ();
		return z0;
	}

	/// <summary>A Charger pickup (trigger) of the given group tag at (x, 0.5, z).</summary>
	public static GameObject Charger (string name, string tag, float x, float z) {
		GameObject c = Build.Obj (name, null, x, 0.5f, z).Box (0.5f, 0.5f, 0.5f, true);
		c.tag = tag;
		c.Sounds (1);
		return c.With<Charger> ();
	}

	/// <summary>The explosive barrel at (x, 1, z).</summary>
	public static GameObject Barrel (float x, float z) {
		GameObject b = Build.Obj ("oil_barrel", null, x, 1, z).Box (0.8f, 2, 0.8f);
		OilBarrel oil = b.AddComponent<OilBarrel> ();
		oil.explosion = Current.Blast;
		oil.llama = Current.Flame;
		return b;
	}

	/// <summary>The full-screen overlay that fades in at a mission's start.</summary>
	public static GameObject Transicion () {
		GameObject t = Overlay ("Transicion");
		t.guiTexture.color = new Color (0, 0, 0, 1);
		return t.With<Transicion> ();
	}

	static GameObject PauseMenu () {
		GameObject menu = Build.Obj ("MenuPause");
		Hud ("Fondo", 652, 572, menu.transform).With<Fondo> ();
		foreach (string b in new[] { "ContinuarButton", "SalirButton" }) {
			GameObject button = Hud (b, 256, 64, menu.transform);
			if (b == "ContinuarButton")
				button.With<Continuar> ();
			else
				button.With<Salir> ();
			Build.GuiText ("Text", 0, 0, "", button.transform).guiText.fontSize = 30;
		}
		return menu;
	}

	// A GUITexture whose pixel inset the scripts place (at the screen's origin).
	static GameObject Hud (string name, float w, float h, Transform parent = null) {
		GameObject go = Build.Obj (name, parent);
		go.AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, w, h);
		return go;
	}

	static GameObject Text (string name, int size) {
		GameObject go = Build.GuiText (name, 0, 0);
		go.guiText.fontSize = size;
		return go;
	}

	static GameObject Overlay (string name) { return Hud (name, 1024, 572); }

	// A banner centred on its position (the screen's centre unless the script places it) with its Text child.
	static GameObject Banner (string name, float w, float h) {
		GameObject go = Build.Gui (name, 0.5f, 0.5f, w, h);
		Build.GuiText ("Text", 0.5f, 0.5f, "", go.transform).guiText.fontSize = 30;
		return go;
	}

	static GameObject Child (GameObject go, string name) { return go.transform.Find (name).gameObject; }

	/// <summary>Moves the player's body centre (1 above the floor; its eyes 0.7 higher) and the world's floor to stand around (x, y, z).</summary>
	public static void Place (Parts p, float x, float y, float z) {
		p.Player.transform.position = new Vector3 (x, y + 0.7f, z);
		p.Mundo.transform.position = new Vector3 (x, y - 1, z);
	}

	/// <summary>An exit sign turning with ExitRotate (it logs its rotation every frame), for a level's exit door.</summary>
	public static GameObject ExitSign (float x, float y, float z) {
		return Build.Obj ("Exit", null, x, y, z).With<ExitRotate> ();
	}

	// The survival arena: the player faces the mouths of two tunnels, each with its spawner in front of it (zombies come out toward +z).
	static void Survival () {
		Parts p = Common ("SurvivalMision");
		Place (p, 347, 716.2f, 1205);
		p.Player.transform.rotation = Quaternion.Euler (0, 180, 0);
		Controller<Controlador> (p);
		GameObject[] walk = new GameObject[5], run = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			walk [i] = Build.Prefab (Zombie<IAZombieRapido> ("ZombieAndando" + (i + 1), 0, 0, 0));
			run [i] = Build.Prefab (Zombie<IAZombieRapido> ("ZombieCorriendo" + (i + 1), 0, 0, 0));
		}
		GameObject right = Build.Obj ("Tunel_Derecha", p.Mundo.transform).Box (6, 4, 0.2f);
		right.transform.position = new Vector3 (364.4f, 716.7f, 1187);
		right.tag = "tunel_derecha";
		GameObject left = Build.Obj ("Tunel_Izquierda", p.Mundo.transform).Box (6, 4, 0.2f);
		left.transform.position = new Vector3 (329.7f, 716.2f, 1185.5f);
		left.tag = "tunel_izquierda";
		InstanciadorDerecha r = Build.Obj ("Instanciador_Derecha", null, 364.4f, 716.2f, 1190.3f).AddComponent<InstanciadorDerecha> ();
		r.zombieAndando1 = walk [0]; r.zombieAndando2 = walk [1]; r.zombieAndando3 = walk [2]; r.zombieAndando4 = walk [3]; r.zombieAndando5 = walk [4];
		r.zombieCorriendo1 = run [0]; r.zombieCorriendo2 = run [1]; r.zombieCorriendo3 = run [2]; r.zombieCorriendo4 = run [3]; r.zombieCorriendo5 = run [4];
		InstanciadorIzquierda l = Build.Obj ("Instanciador_Izquierda", null, 329.7f, 715.7f, 1188.3f).AddComponent<InstanciadorIzquierda> ();
		l.zombieAndando1 = walk [0]; l.zombieAndando2 = walk [1]; l.zombieAndando3 = walk [2]; l.zombieAndando4 = walk [3]; l.zombieAndando5 = walk [4];
		l.zombieCorriendo1 = run [0]; l.zombieCorriendo2 = run [1]; l.zombieCorriendo3 = run [2]; l.zombieCorriendo4 = run [3]; l.zombieCorriendo5 = run [4];
	}

	// Mission 1, kill all: six zombies (one asleep, one eating) beyond sight, 6 + 4 + 4 pickups, a barrel by the eating one.
	static void Mision1 () {
		Parts p = Common ("Mision1");
		ControllerMision1 c = Controller<ControllerMision1> (p);
		c.zombiesInLevel = 6;
		Zombie<IAZombieRapido> ("Zombie1", -4, 1, 24);
		Zombie<IAZombieRapido> ("Zombie2", 4, 1, 25);
		Zombie<IAZombieRapido> ("Zombie3", 0, 1, 32);
		Zombie<IAZombieRapido> ("Zombie4", 12, 1, 30);
		Zombie<IAZombieDormido> ("ZombieDormido", 16, 1, 20);
		Zombie<IAZombieComiendo> ("ZombieComiendo", -16, 1, 20);
		for (int i = 0; i < 6; i++)
			Charger ("Charger", "chargergroup1", 0, 6 + 3 * i);
		for (int i = 0; i < 4; i++)
			Charger ("Charger", "chargergroup2", -8, 4 + 3 * i);
		for (int i = 0; i < 4; i++)
			Charger ("Charger", "chargergroup3", 8, 4 + 3 * i);
		Barrel (-13, 18.5f);
		GameObject prueba = Build.Obj ("Prueba", p.Mundo.transform, 0, 3, 40).With<Prueba> ();
		Build.Obj ("contenedor", prueba.transform).transform.localScale = Vector3.zero;
		Transicion ();
	}
}
