// The survival level, mission 1, shooting, aiming, moving, damage, zombies, pause, HUD and small effects
// through the host's commands, then the rules they rest on: the pickups' split per weapon, mission
// 1's stars, head shots counted at most once a second, the spawn limits and the watched tunnel, reload and cooldown,
// the aim toggle, death handled once, and failure with no ammo left.
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class GameTests {
	// A session on the level with the weapon (and survival code), English, full life, once the briefing has gone, the
	// mouse at the screen centre (two right clicks: the aim goes on and off), where MouseLookCH keeps the view still.
	static Session Play (string level, string weapon = "PISTOLA", int code = 1, float wait = 3.5f, params string[] args) {
		return new Session (() => {
			PlayerData.setLanguage (0);
			PlayerData.setSelectedWeapon (weapon);
			Controlador.survivalCode = code;
		}, args).Run ("load " + level, "wait " + wait, "rtap", "rtap");
	}

	static GameObject Go (string path) { return GameObject.Find (path); }

	// A zombie's life, whichever of the three AI scripts it has.
	static float Life (GameObject z) {
		MonoBehaviour ai = z.GetComponents<MonoBehaviour> () [0];
		return (float)ai.GetType ().GetField ("life").GetValue (ai);
	}

	static GameObject[] Zombies () { return GameObject.FindGameObjectsWithTag ("zombie"); }

	// Aims at and shoots the head of each living zombie the host can name, one shot a second, until the win banner.
	static Session KillAll (Session s, int rounds) {
		for (int i = 0; i < rounds && Go ("ArmaDesbloqueada(Clone)") == null; i++) {
			GameObject z = Zombies ().FirstOrDefault (g => Life (g) > 0 && Go (g.name) == g);
			if (z != null)
				s.Run ("look " + z.name + "/Cabeza", "tap " + z.name + "/Cabeza");
			s.Run ("wait 1");
		}
		return s;
	}

	// The zombies' messages to the controller that this level's controller lacks are logged as the engine does;
	// no script may throw.
	static void NoExceptions (Session s) { Assert.DoesNotContain (s.Log, l => l.Contains ("Exception:")); }

	static T Controller<T> () where T : Component { return Go ("Controlador").GetComponent<T> (); }

	[Fact]
	public void SurvivalShowsAmmoAndKillsAndKillingAllUnlocksTheWeapon () {
		Session s = Play ("SurvivalMision", wait: 1);
		Assert.Equal ("Kill all the zombies to unlock the weapon.", s.Shown ("MisionInformer(Clone)/Text"));
		Assert.Equal (new[] { "15", "/9", "0", "/20" }, new[] { "Bullets", "Chargers", "ZombiesKilled", "ZombiesInLevel" }.Select (s.Shown));
		s.Run ("wait 3");
		Assert.Null (s.Shown ("MisionInformer(Clone)/Text"));
		Assert.NotEmpty (Zombies ());
		KillAll (s, 60);
		Assert.Equal ("WEAPON UNLOCKED", s.Shown ("ArmaDesbloqueada(Clone)/Text"));
		Assert.Equal ("20", s.Shown ("ZombiesKilled"));
		Assert.Null (Go ("ShootButton"));
		Assert.Equal ("SurvivalMode", s.Run ("wait 2.5").Level);
		Assert.True (PlayerData.isUnlockedWeapon ("m1911") && PlayerData.isAvailableWeapon (1));
	}

	[Fact]
	public void Mision1TrimsPickupsBriefsAndKillingAllWinsWithStars () {
		Session s = Play ("Mision1", "SNIPER", wait: 1.5f);
		Assert.Equal ("Kill all the zombies in the bunker.", s.Shown ("MisionInformer(Clone)/Text"));
		Assert.Equal ("/6", s.Shown ("ZombiesInLevel"));
		Assert.False (Go ("Mira").guiTexture.enabled);
		s.Run ("wait 2");
		Assert.True (Go ("Mira").guiTexture.enabled);
		KillAll (s, 20);
		Assert.Equal ("FULFILLED MISION", s.Shown ("ArmaDesbloqueada(Clone)/Text"));
		s.Run ("wait 4");
		Assert.Equal ("CampaignMode", s.Level);
		Assert.Equal (3, PlayerData.getMisionStars (1));
		Assert.Equal (0, PlayerData.getMisionStars (2));
	}

	[Fact]
	public void ShootingSpendsRoundsHurtsZombiesReportsHeadShotsAndBlowsTheBarrel () {
		Session s = Play ("Mision1");
		GameObject zombie = Go ("Zombie1");
		s.Run ("look Zombie1", "tap Zombie1");
		Assert.Equal ("14", s.Shown ("Bullets"));
		Assert.Equal (4, Life (zombie));
		Assert.NotNull (Go ("Shell(Clone)"));
		Assert.NotNull (Go ("SangreNormal(Clone)"));
		s.Run ("wait 1", "look Zombie1/Cabeza", "tap Zombie1/Cabeza");
		Assert.Equal (0, Life (zombie));
		Assert.Equal (1, Controller<ControllerMision1> ().headShots);
		Assert.NotNull (Go ("Zombie1/Cabeza/SangreChorro(Clone)"));
		s.Run ("wait 2.1");
		Assert.Null (Go ("Shell(Clone)"));
		s.Run ("wait 0.5", "look oil_barrel", "tap oil_barrel", "wait 0.5");
		Assert.Equal (Vector3.zero, Go ("oil_barrel").transform.localScale);
		Assert.NotNull (Go ("Explosion(Clone)"));
		Assert.NotNull (Go ("ZombieComiendo/Llama(Clone)"));
		s.Run ("wait 2.1");
		Assert.True (Life (Go ("ZombieComiendo")) < 5);
		// A second hit before the blast starts no other.
		s = Play ("Mision1", "AK47");
		s.Run ("look oil_barrel", "tap oil_barrel", "wait 0.2", "tap oil_barrel", "wait 0.5");
		Assert.Single (Engine.ActiveObjects (), g => g.name == "Explosion(Clone)");
		// The katana reaches 5 units, and takes 3.
		s = Play ("Mision1", "KATANA");
		s.Run ("look Zombie1", "tap Zombie1");
		Assert.Equal (5, Life (Go ("Zombie1")));
		Assert.Equal ("-", s.Shown ("Bullets"));
		s.Run ("look Zombie1/Cabeza", "tap Zombie1/Cabeza", "axis 0 1 1.6", "wait 3", "look Zombie1", "tap Zombie1");
		Assert.Equal (2, Life (Go ("Zombie1")));
		// A shot while the counter still pulses for the first magazine: the pulse settles back.
		s = new Session (() => { PlayerData.setSelectedWeapon ("PISTOLA"); }).Run ("load Mision1", "wait 0.02", "look Pared", "tap Pared", "wait 1");
		Assert.Equal ("14", s.Shown ("Bullets"));
		Assert.Equal (20, Go ("Bullets").guiText.fontSize);
		// The shotgun's seven pellets hit too.
		s = Play ("Mision1", "SHOTGUN");
		s.Run ("look Zombie1", "tap Zombie1");
		Assert.True (Life (Go ("Zombie1")) <= 3);
		Assert.Equal ("9", s.Shown ("Bullets"));
		// Pickups add spare magazines.
		s = Play ("Mision1");
		s.Run ("look Charger", "axis 0 1 0.6", "wait 0.3");
		Assert.Equal ("/1", s.Shown ("Chargers"));
		Assert.Equal (5, GameObject.FindGameObjectsWithTag ("chargergroup1").Length);
		NoExceptions (s);
	}

	[Fact]
	public void AimingMovesTheWeaponHidesTheCrosshairAndTheSniperZooms () {
		Session s = Play ("Mision1", "SNIPER");
		Transform sniper = Go ("Armas/Sniper").transform;
		s.Run ("look Zombie1");
		Assert.Equal (Color.red, Go ("Mira").guiTexture.color);
		s.Run ("look Pared");
		Assert.Equal (Color.white, Go ("Mira").guiTexture.color);
		s.Run ("rtap", "wait 1.5");
		Assert.True (Estats.isPointing && Point.flagPoint);
		Assert.Equal (40, Camera.main.fieldOfView);
		Assert.Null (Go ("Sniper/Canon"));
		Assert.Equal (0, Go ("Mira").guiTexture.color.a);
		Assert.True ((sniper.localPosition - new Vector3 (-0.069f, 0.015f, -0.21f)).magnitude < 0.01f);
		s.Run ("rtap", "wait 1.5");
		Assert.False (Estats.isPointing);
		Assert.Equal (60, Camera.main.fieldOfView);
		Assert.NotNull (Go ("Sniper/Canon"));
		Assert.True (sniper.localPosition.magnitude < 0.01f);
		// On Android the point button toggles it.
		s = Play ("Mision1", "AK47", args: "--android");
		s.Run ("touch PointButton");
		Assert.True (Estats.isPointing);
		s.Run ("touch PointButton");
		Assert.False (Estats.isPointing);
		s.Run ("touch ShootButton");
		Assert.Equal ("29", s.Shown ("Bullets"));
		NoExceptions (s);
	}

	[Fact]
	public void KeysWalkTheMouseTurnsTheWeaponBobsAndPadsMoveOnAndroid () {
		Session s = Play ("Mision1");
		Transform player = Go ("Player").transform, model = Go ("Armas").transform;
		s.Run ("look Zombie3/Cabeza", "tap Zombie3/Cabeza", "axis 0 1 0.5");
		Assert.Equal (5, player.position.z, 0);
		Assert.True (player.GetComponents<AudioSource> () [1].isPlaying);
		float y = model.localPosition.y;
		s.Run ("wait 0.3");
		Assert.NotEqual (y, model.localPosition.y);
		s.Run ("axis 1 0 0.3");
		Assert.True (player.position.x > 2.5f);
		// Both axes at once move both ways.
		Vector3 at = player.position;
		s.Run ("axis 1 1 0.3");
		Assert.True (player.position.x - at.x > 2.5f && player.position.z - at.z > 2.5f);
		// The player turns toward the point under the mouse, 20 degrees a second, and keeps that point as its target
		// once nothing is under the mouse (the hall taken away).
		Quaternion before = player.rotation;
		s.Run ("tap ZombieDormido", "wait 1");
		Assert.InRange (Quaternion.Angle (before, player.rotation), 20, 21);
		RaycastHit under;
		Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out under, 100);
		Go ("Mundo").SetActive (false);
		s.Run ("wait 3");
		Assert.True (Vector3.Dot (player.forward, (under.point - player.position).normalized) > 0.99f);
		// On Android the left pad moves by the finger's offset from its centre, and the right pad turns.
		s = Play ("Mision1", args: "--android");
		player = Go ("Player").transform;
		at = player.position;
		s.Run ("touch LeftTouchPad 0.5");
		Assert.True ((player.position - at).magnitude < 0.01f);
		s.Run ("touch LeftTouchPad 0.5 0 40");
		Assert.True (player.position.z - at.z > 1);
		before = player.rotation;
		s.Run ("touch RightTouchPad 0.2");
		Assert.InRange (Quaternion.Angle (before, player.rotation), 5, 45);
		NoExceptions (s);
	}

	[Fact]
	public void ZombieAttacksTakeLifeFlashRedAndDeathFailsTheMissionOnce () {
		Session s = Play ("Mision1", "PISTOLA");
		Estats.life = 2;
		s.Run ("look Zombie1/Cabeza", "tap Zombie1/Cabeza", "axis 0 1 1.6");
		for (int i = 0; i < 80 && Estats.life == 2; i++)
			s.Run ("wait 0.1");
		Assert.Equal (1, Estats.life);
		Assert.Equal (0.3f, Go ("PlayerDamage").guiTexture.color.a, 2);
		Assert.Equal ("life9", Go ("PlayerInfo").guiTexture.texture.name);
		Assert.Contains (Go ("Zombie1").animation.playing, new[] { "Attack_1", "Attack_3" });
		for (int i = 0; i < 40 && Estats.life > 0; i++)
			s.Run ("wait 0.1");
		s.Run ("wait 0.6");
		Assert.Null (Go ("ShootButton"));
		Assert.Null (Go ("Mundo"));
		Assert.Equal ("FAILED MISION", s.Shown ("ArmaBloqueada(Clone)/Text"));
		// Further attacks find the player dead: the failure is shown once.
		s.Run ("wait 0.8");
		Assert.True (Estats.life < 0);
		Assert.Single (Engine.ActiveObjects (), g => g.name == "ArmaBloqueada(Clone)");
		Assert.True (Assert.Single (Engine.ActiveObjects (), g => g.name == "ocultador(Clone)").guiTexture.color.a > 0.5f);
		Assert.Equal ("CampaignMode", s.Run ("wait 0.5").Level);
		Assert.Equal (0, PlayerData.getMisionStars (1));
		// A zombie killed as its bite starts (its attack sound) bites no more: a running one, and the lying and the eating
		// ones once up.
		foreach (var (name, walk) in new[] { ("Zombie1", 1.6f), ("ZombieDormido", 2f), ("ZombieComiendo", 2f) }) {
			s = Play ("Mision1", "SNIPER").Run ("look " + name + "/Cabeza", "axis 0 1 " + walk);
			GameObject z = Go (name);
			for (int i = 0; i < 600 && !Engine.ActiveObjects ().Any (g => g.name == "One shot audio" && g.GetComponent<AudioSource> ().clip.name == "ataque"
					&& (g.transform.position - z.transform.position).magnitude < 0.1f); i++)
				s.Run ("wait 0");
			s.Run ("look " + name + "/Cabeza", "tap " + name + "/Cabeza", "wait 0.5");
			Assert.Equal (10, Estats.life);
			Assert.Equal ("Dead_1_Falling_front", z.animation.playing);
		}
	}

	[Fact]
	public void ZombiesWakeChaseDieAndAreRemovedWithSoundsAndTextures () {
		Session s = Play ("Mision1");
		Assert.All (Zombies (), z => Assert.StartsWith ("zombie", z.renderer.material.mainTexture.name));
		s.Run ("look ZombieDormido", "tap ZombieDormido");
		Assert.Equal ("Stand_Up_from_back", Go ("ZombieDormido").animation.playing);
		s.Run ("wait 1", "look Zombie1/Cabeza", "tap Zombie1/Cabeza");
		Assert.NotNull (Go ("One shot audio"));
		s.Run ("wait 1", "tap Zombie1/Cabeza");
		Assert.Equal ("Dead_1_Falling_front", Go ("Zombie1").animation.playing);
		Assert.Equal ("1", s.Shown ("ZombiesKilled"));
		s.Run ("wait 3.5");
		Assert.NotNull (Go ("Zombie1/ParticulasMuerte(Clone)"));
		s.Run ("wait 0.6");
		Assert.Null (Go ("Zombie1"));
		// Within sight, a zombie runs at the player; an eating one stands up first.
		s.Run ("look Zombie2/Cabeza", "tap Zombie2/Cabeza", "axis 0 1 2", "wait 1.1");
		Assert.Equal ("Run_1", Go ("Zombie2").animation.playing);
		s = Play ("Mision1").Run ("look ZombieComiendo/Cabeza", "axis 0 1 1.3", "wait 1.1");
		Assert.Equal ("Stand_up_from_crawling_or_ff", Go ("ZombieComiendo").animation.playing);
		// Out of sight, none wakes or runs for what stands between: the barrel before a player beyond the eating
		// zombie's sight, or a zombie before a farther one.
		s = Play ("Mision1").Run ("axis 0 1 1.45", "wait 1.1");
		Assert.NotEqual ("Stand_up_from_crawling_or_ff", Go ("ZombieComiendo").animation.playing);
		s = Play ("Mision2");
		for (int i = 0; i < 16; i++) {
			s.Run ("wait 0.5");
			Assert.DoesNotContain (Zombies (), z => z.animation.playing == "Run_1");
		}
		// Once the burning zombie is dead, the flame hurts it no more, and no more hits are reported.
		s = Play ("Mision1").Run ("look oil_barrel", "tap oil_barrel");
		for (int i = 0; i < 10 && Life (Go ("ZombieComiendo")) > 0; i++)
			s.Run ("wait 1");
		int hits = s.Log.Count (l => l.Contains ("nuevoTiroZombieNoSeleccionado"));
		s.Run ("wait 2.5");
		Assert.Equal (hits, s.Log.Count (l => l.Contains ("nuevoTiroZombieNoSeleccionado")));
		// Nor do shots: of a head shot's two blows that kill it and a shot more at its head, only the first is reported.
		foreach (string name in new[] { "Zombie1", "ZombieDormido", "ZombieComiendo" }) {
			s = Play ("Mision1", "SNIPER").Run ("look " + name + "/Cabeza", "tap " + name + "/Cabeza", "wait 1", "tap " + name + "/Cabeza");
			Assert.Single (s.Log, l => l.Contains ("nuevoTiroZombieNoSeleccionado"));
		}
	}

	[Fact]
	public void PauseStopsPlayAndDisablesThePlayerUntilContinueAndExitLeaves () {
		Session s = Play ("Mision1");
		Vector3 at = Go ("Zombie1").transform.position;
		s.Run ("key Escape", "wait 0.1");
		Assert.True (PauseMode.enabled);
		Assert.Equal ("Continue", s.Shown ("MenuPause(Clone)/ContinuarButton/Text"));
		Assert.Equal ("Exit", s.Shown ("MenuPause(Clone)/SalirButton/Text"));
		Assert.True (Go ("Main Camera").GetComponents<AudioSource> () [1].isPlaying);
		Assert.All (Go ("Player").GetComponents<MonoBehaviour> (), b => Assert.False (b.enabled));
		s.Run ("wait 1");
		Assert.Equal (at, Go ("Zombie1").transform.position);
		Assert.Null (Go ("Zombie1").animation.playing);
		s.Run ("tap ContinuarButton", "wait 0.3");
		Assert.False (PauseMode.enabled);
		Assert.Null (Go ("MenuPause(Clone)"));
		Assert.All (Go ("Player").GetComponents<MonoBehaviour> (), b => Assert.True (b.enabled));
		s.Run ("tap PauseButton");
		Assert.True (PauseMode.enabled);
		s.Run ("tap SalirButton", "wait 0.1");
		Assert.Equal ("CampaignMode", s.Level);
		Assert.False (PauseMode.enabled);
		// Survival: the six player scripts; Exit returns to the survival menu.
		s = Play ("SurvivalMision").Run ("key Escape", "wait 0.1");
		Assert.Equal (6, Go ("Player").GetComponents<MonoBehaviour> ().Count (b => !b.enabled));
		Assert.DoesNotContain (s.Log, l => l.StartsWith ("Index was outside"));
		Assert.True (Go ("Main Camera").GetComponents<AudioSource> () [0].mute);
		Assert.Equal ("SurvivalMode", s.Run ("tap SalirButton", "wait 0.1").Level);
		// On Android a touch is the click: the pause button pauses, Continue resumes.
		s = Play ("Mision1", args: "--android").Run ("touch PauseButton", "wait 0.1");
		Assert.True (PauseMode.enabled);
		s.Run ("touch ContinuarButton", "wait 0.3");
		Assert.False (PauseMode.enabled);
	}

	[Fact]
	public void HudPiecesScaleFromTheDesignAndMessagesFollowTheLanguage () {
		Session s = new Session (() => { PlayerData.setLanguage (1); PlayerData.setSelectedWeapon ("PISTOLA"); });
		s.Run ("load Mision1", "wait 0.5");
		Assert.True (Go ("Transicion").guiTexture.color.a < 1);
		s.Run ("wait 1.2");
		Assert.Null (Go ("Transicion"));
		Assert.Equal ("Asesina a todos los zombies del bunker.", s.Shown ("MisionInformer(Clone)/Text"));
		Assert.Equal (20, Go ("MisionInformer(Clone)/Text").guiText.fontSize);
		Assert.Equal (new Rect (212, 186, 600, 200), Go ("MisionInformer(Clone)").guiTexture.pixelInset);
		Assert.Equal (new Rect (496, 270, 32, 32), Go ("Mira").guiTexture.pixelInset);
		Assert.Equal (new Rect (819, 527, 200, 40), Go ("PlayerInfo").guiTexture.pixelInset);
		Assert.Equal (new Rect (896, 64, 128, 128), Go ("ShootButton").guiTexture.pixelInset);
		Assert.Equal (new Rect (5, 395, 64, 64), Go ("PauseButton").guiTexture.pixelInset);
		Assert.Equal (new Rect (0, 0, 1024, 572), Go ("PlayerDamage").guiTexture.pixelInset);
		s.Run ("key Escape", "wait 0.1");
		Assert.Equal (new Rect (0, 0, 652, 572), Go ("MenuPause(Clone)/Fondo").guiTexture.pixelInset);
		Assert.Equal ("Continuar", s.Shown ("MenuPause(Clone)/ContinuarButton/Text"));
		Assert.Equal ("Salir", s.Shown ("MenuPause(Clone)/SalirButton/Text"));
		NoExceptions (s);
	}

	[Fact]
	public void SmallEffectsRun () {
		Session s = Play ("Mision1", wait: 1);
		Assert.True (Go ("contenedor").transform.localScale.x >= 1);
		s.Run ("load Mision4", "wait 3");
		Assert.Contains ("It's bigger than 160", s.Log);
		s.Run ("load Mision2", "wait 1");
		GameObject[] markers = Engine.ActiveObjects ().Where (g => g.name == "Seleccionador(Clone)").ToArray ();
		Assert.Equal (15, markers.Length);
		Assert.All (markers, g => Assert.True (Quaternion.Angle (Quaternion.LookRotation (Vector3.up, Vector3.forward), g.transform.rotation) < 0.1f));
		NoExceptions (s);
	}

	[Fact]
	public void PickupsAreTrimmedToTheWeaponsShareInThreeGroups () {
		var share = new (string, int[])[] { ("PISTOLA", new[] { 6, 4, 4 }), ("AK47", new[] { 5, 3, 3 }), ("SNIPER", new[] { 4, 2, 2 }), ("MP5", new[] { 3, 2, 2 }), ("KATANA", new[] { 0, 0, 0 }) };
		foreach (var (weapon, groups) in share) {
			Play ("Mision1", weapon, wait: 0.1f);
			Assert.Equal (groups, new[] { 1, 2, 3 }.Select (g => GameObject.FindGameObjectsWithTag ("chargergroup" + g).Length));
		}
	}

	[Fact]
	public void Mision1StarsCountHeadShotsAndFullLife () {
		// Two head shots a zombie with the pistol count twice; lost life costs a star too.
		Assert.Equal (2, Stars ("PISTOLA", 10));
		Assert.Equal (2, Stars ("SNIPER", 9));
		Assert.Equal (1, Stars ("PISTOLA", 9));
	}

	static int Stars (string weapon, int life) {
		Session s = Play ("Mision1", weapon);
		Estats.life = life;
		KillAll (s, 30).Run ("wait 4");
		return PlayerData.getMisionStars (1);
	}

	[Fact]
	public void HeadShotsCountAtMostOnceASecond () {
		Session s = Play ("Mision1", "AK47");
		s.Run ("look Zombie1/Cabeza", "tap Zombie1/Cabeza", "wait 0.3", "tap Zombie1/Cabeza");
		Assert.True (Life (Go ("Zombie1")) <= 0);
		Assert.Equal (1, Controller<ControllerMision1> ().headShots);
		s.Run ("wait 0.8", "look Zombie2/Cabeza", "tap Zombie2/Cabeza");
		Assert.Equal (2, Controller<ControllerMision1> ().headShots);
	}

	[Fact]
	public void SpawnersKeepEightAliveWithinTheLimitAndSpareTheWatchedTunnel () {
		Session s = Play ("SurvivalMision", code: 6, wait: 0.5f);
		Estats.life = 1000;
		s.Run ("look Tunel_Derecha", "tap Tunel_Derecha", "wait 6");
		Assert.NotEmpty (Zombies ());
		Assert.All (Zombies (), z => Assert.True (z.transform.position.x < 347));
		s.Run ("look Pared", "tap Pared", "wait 8");
		Assert.Equal (8, Zombies ().Length);
		Assert.Equal (8, Controller<Controlador> ().zombiesAdded);
		KillAll (s, 2).Run ("wait 1");
		Assert.Equal (9, Controller<Controlador> ().zombiesAdded);
	}

	[Fact]
	public void ReloadTakesASpareAndBlocksFiringWhileCooldownsDifferPerWeapon () {
		Session s = Play ("Mision1", "AK47");
		s.Run ("look Charger", "tap Charger", "axis 0 1 0.6", "wait 0.3", "look Pared", "tap Pared");
		Assert.Equal ("/1", s.Shown ("Chargers"));
		for (int i = 0; i < 28; i++)
			s.Run ("wait 0.2", "tap Pared");
		Assert.Equal ("0", s.Shown ("Bullets"));
		s.Run ("tap Pared");
		Assert.Equal (new[] { "30", "/0" }, new[] { "Bullets", "Chargers" }.Select (s.Shown));
		Assert.Equal ("Reload", Go ("Armas/AK47").animation.playing);
		s.Run ("rtap", "wait 2.9", "tap Pared");
		Assert.False (Estats.isPointing);
		Assert.Equal ("30", s.Shown ("Bullets"));
		s.Run ("wait 0.4", "tap Pared");
		Assert.Equal ("29", s.Shown ("Bullets"));
		// The pistol fires once a second, the AK47 five times.
		s = Play ("Mision1");
		s.Run ("look Pared", "tap Pared", "wait 0.5", "tap Pared");
		Assert.Equal ("14", s.Shown ("Bullets"));
		s.Run ("wait 0.5", "tap Pared");
		Assert.Equal ("13", s.Shown ("Bullets"));
		NoExceptions (s);
	}

	[Fact]
	public void KatanaHasNoAimAndSniperReloadEndsTheAim () {
		Session s = Play ("Mision1", "KATANA");
		Assert.Null (Go ("PointButton"));
		s.Run ("rtap");
		Assert.False (Estats.isPointing);
		s = Play ("Mision1", "SNIPER");
		s.Run ("look Charger", "tap Charger", "axis 0 1 0.6", "wait 0.3", "look Pared", "tap Pared");
		for (int i = 0; i < 8; i++)
			s.Run ("wait 0.85", "tap Pared");
		s.Run ("rtap", "wait 0.85");
		Assert.Equal (40, Camera.main.fieldOfView);
		s.Run ("tap Pared");
		Assert.Equal ("10", s.Shown ("Bullets"));
		Assert.False (Point.flagPoint);
		Assert.Equal (60, Camera.main.fieldOfView);
	}

	[Fact]
	public void RunningOutOfAmmoWithZombiesLeftFailsTheSurvivalLevel () {
		Session s = Play ("SurvivalMision", code: 2);
		Estats.life = 1000;
		s.Run ("look Pared", "tap Pared");
		for (int i = 0; i < 15; i++)
			s.Run ("wait 1", "tap Pared");
		Assert.Equal (new[] { "0", "/0" }, new[] { "Bullets", "Chargers" }.Select (s.Shown));
		s.Run ("wait 1");
		Assert.Equal ("No more bullets left...", s.Shown ("MisionInformer(Clone)/Text"));
		s.Run ("wait 2.1");
		Assert.Equal ("WEAPON LOCKED", s.Shown ("ArmaBloqueada(Clone)/Text"));
		Assert.Equal ("SurvivalMode", s.Run ("wait 2").Level);
		Assert.False (PlayerData.isUnlockedWeapon ("katana"));
	}
}
