// Missions 2 to 5 through the host, then the rules they rest on: the stars of missions 3 and 4,
// the countdown's pause and time-out, mission 4's two lives.
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class MisionTests {

	/// <summary>
	/// Session's constructor sets life to 10 before running prefs, so the life given here overrides
	/// that value; the star tests depend on it.
	/// </summary>
	static Session Start (string level, int life = 10) {
		return new Session (() => {
			PlayerData.setLanguage (0);
			Estats.life = life;
		}).Run ("load " + level);
	}

	// Pistol shots at the zombie's head (1 + 3 each), a second apart for the cooldown.
	static void HeadShots (Session s, string zombie, int shots) {
		for (int i = 0; i < shots; i++)
			s.Run ("look " + zombie + "/Cabeza", "tap Mira", "wait 1");
	}

	// Facing the door's foot with the mouse on the crosshair, walks through the gate and the door.
	static void WalkOut (Session s) {
		s.Run ("look Puerta", "tap Mira", "axis 0 1 5");
	}

	// The stars the level hands to CampaignMode, read before CampaignCam takes them.
	static int Stars (Session s) {
		// The loop is capped at 1000 zero-length steps so that a level which never hands over ends
		// the loop, after which the assert fails.
		for (int i = 0; i < 1000 && s.Level != "CampaignMode"; i++)
			s.Run ("wait 0");
		Assert.Equal ("CampaignMode", s.Level);
		return CampaignCam.STARS;
	}

	[Fact]
	public void Mision2MarksFifteenZombiesAndKillingAnUnmarkedOneFails () {
		Session s = Start ("Mision2");
		GameObject[] zombies = GameObject.FindGameObjectsWithTag ("zombie");
		GameObject[] marked = zombies.Where (z => z.transform.Find ("Seleccionador(Clone)") != null).ToArray ();
		Assert.Equal (15, marked.Length);
		Assert.All (marked, z => Assert.NotNull (z.GetComponent<ZombieSeleccionado> ()));
		Assert.Equal ("/15", s.Shown ("ZombiesInLevel"));
		s.Run ("wait 3");
		// Two head shots kill a marked zombie, and the kill counter goes to 1.
		HeadShots (s, marked [0].name, 2);
		Assert.Equal ("1", s.Shown ("ZombiesKilled"));
		// Killing any zombie without a marker ends the mission even after a marked one has been
		// killed.
		HeadShots (s, zombies.Except (marked).First ().name, 2);
		Assert.Equal ("Not selected zombie died...", s.Shown ("MisionInformer(Clone)/Text"));
		s.Run ("wait 3");
		Assert.Equal ("FAILED MISION", s.Shown ("ArmaBloqueada(Clone)/Text"));
		// A failed mission hands over −1 stars. MISION_TO_UNLOCK carries the mission's own number
		// whether the mission failed or was fulfilled, as missions 3 and 4 show too.
		Assert.Equal (-1, Stars (s));
		Assert.Equal (2, CampaignCam.MISION_TO_UNLOCK);
	}

	[Fact]
	public void Mision3CountsDownFlashesAndTheDoorInTimeGivesThreeStars () {
		Session s = Start ("Mision3").Run ("wait 2");
		Assert.Equal ("Runaway the bunker before the explosives explode.", s.Shown ("MisionInformer(Clone)/Text"));
		Assert.InRange (float.Parse (s.Shown ("CountDown")), 46, 48);
		// With more than 40 s left, the short tick is the one playing.
		Assert.Equal (GameObject.Find ("Main Camera").GetComponents<AudioSource> () [3], CountDownTick ());
		Assert.Equal (new[] { "Red", "White" }, s.Log.Where (l => l == "Red" || l == "White").Take (2));
		Assert.Contains (RenderSettings.ambientLight, new[] { Color.red, Color.white });
		WalkOut (s);
		// Walking out has raised the gate, so it is open before the mission is fulfilled.
		Assert.True (GameObject.Find ("Reja").transform.position.y > 2);
		s.Run ("wait 1");
		Assert.Equal ("FULFILLED MISION", s.Shown ("ArmaDesbloqueada(Clone)/Text"));
		Assert.Equal (3, Stars (s));
		Assert.Equal (3, CampaignCam.MISION_TO_UNLOCK);
	}

	/// <summary>
	/// Full life and leaving at once earn 3 stars; one life short or leaving 36 s later each costs
	/// one star, and both together cost two.
	/// </summary>
	[Theory]
	[InlineData (9, 0, 2)]
	[InlineData (10, 36, 2)]
	[InlineData (9, 36, 1)]
	public void Mision3StarsComeFromTimeLeftAndLife (int life, int late, int stars) {
		Session s = Start ("Mision3", life).Run ("wait 2", "wait " + late);
		WalkOut (s);
		Assert.Equal (stars, Stars (s));
	}

	[Fact]
	public void Mision3CountdownStopsInPauseAndTimeOutBlowsUpAndFails () {
		Session s = Start ("Mision3").Run ("wait 11");
		AudioSource longTick = GameObject.Find ("Main Camera").GetComponents<AudioSource> () [4];
		// After 11 s the countdown is below 40 s, so the long tick has taken over.
		Assert.Equal (longTick, CountDownTick ());
		s.Run ("key Escape", "wait 5");
		Assert.True (PauseMode.enabled);
		float paused = float.Parse (s.Shown ("CountDown"));
		Assert.InRange (paused, 38, 40);
		// While paused, neither tick plays.
		Assert.Null (CountDownTick ());
		s.Run ("tap ContinuarButton", "wait 1");
		Assert.False (PauseMode.enabled);
		Assert.Equal (longTick, CountDownTick ());
		// It counts game time: the 0.8 s since the menu closed (0.2 s after the tap) take 0.8 s off.
		Assert.InRange (float.Parse (s.Shown ("CountDown")), paused - 0.9f, paused - 0.75f);
		// The loop is capped at 100 half-second waits, 50 s of play, in case the countdown never
		// shows 0:00.
		for (int i = 0; i < 100 && s.Shown ("CountDown") != "0:00"; i++)
			s.Run ("wait 0.5");
		Transform player = GameObject.Find ("Player").transform;
		// Time-out puts three explosion objects under the player and plays the player's own sound.
		Assert.Equal (3, Engine.ActiveObjects ().Count (g => g.name == "Explosion(Clone)" && g.transform.parent == player));
		Assert.True (player.GetComponent<AudioSource> ().isPlaying);
		s.Run ("wait 1.1");
		Assert.Equal ("FAILED MISION", s.Shown ("ArmaBloqueada(Clone)/Text"));
		Assert.Equal (-1, Stars (s));
		Assert.Equal (3, CampaignCam.MISION_TO_UNLOCK);
	}

	[Fact]
	public void Mision4StartsWithTwoLivesAndTheDoorGivesOneStar () {
		Session s = Start ("Mision4");
		// Mission 4 replaces the 10 lives set by Start with 2.
		Assert.Equal (2, Estats.life);
		Assert.Equal ("life8", GameObject.Find ("PlayerInfo").guiTexture.texture.name);
		s.Run ("wait 3");
		WalkOut (s);
		s.Run ("wait 1");
		Assert.Equal ("FULFILLED MISION", s.Shown ("ArmaDesbloqueada(Clone)/Text"));
		Assert.Equal (1, Stars (s));
	}

	// Walks up to Zombie1 and waits there until it bites.
	static void Bite (Session s) {
		int life = Estats.life;
		for (int i = 0; i < 60 && Estats.life == life; i++) {
			Vector3 d = GameObject.Find ("Zombie1").transform.position - GameObject.Find ("Player").transform.position;
			// The player moves forward while farther than 2.5 units away on the ground plane and
			// only waits once close. The 60 rounds cap the loop if no bite comes.
			s.Run ("look Zombie1", new Vector3 (d.x, 0, d.z).magnitude > 2.5f ? "axis 0 1 0.1" : "wait 0.1", "wait 0.2");
		}
	}

	[Fact]
	public void Mision4SurvivesOneBiteAndFailsAtTheSecond () {
		Session s = Start ("Mision4").Run ("wait 3", "look Zombie1", "tap Mira");
		Bite (s);
		Assert.Equal (1, Estats.life);
		s.Run ("wait 0.5");
		// After one bite the shoot button is still there, so play goes on.
		Assert.NotNull (GameObject.Find ("ShootButton"));
		Bite (s);
		s.Run ("wait 1.1");
		Assert.Equal ("FAILED MISION", s.Shown ("ArmaBloqueada(Clone)/Text"));
		Assert.Equal (-1, Stars (s));
		Assert.Equal (4, CampaignCam.MISION_TO_UNLOCK);
	}

	[Fact]
	public void Mision5ZombiesAreThreeTimesBiggerAndTakeFifteen () {
		Session s = Start ("Mision5");
		GameObject[] zombies = GameObject.FindGameObjectsWithTag ("zombie");
		Assert.Equal (10, zombies.Length);
		Assert.All (zombies, z => Assert.Equal (new Vector3 (3, 3, 3), z.transform.localScale));
		Assert.Equal ("/10", s.Shown ("ZombiesInLevel"));
		s.Run ("wait 3");
		// At 4 damage per shot, 3 shots deal 12 and leave the zombie alive, and a 4th brings the
		// total to 16, past 15.
		HeadShots (s, "Zombie3", 3);
		Assert.Equal ("0", s.Shown ("ZombiesKilled"));
		HeadShots (s, "Zombie3", 1);
		Assert.Equal ("1", s.Shown ("ZombiesKilled"));
	}

	// The countdown's playing tick: the short one (3) above 40 s, the long one (4) below.
	static AudioSource CountDownTick () {
		// Skip(3) leaves only the two ticks; FirstOrDefault returns null when neither is playing.
		return GameObject.Find ("Main Camera").GetComponents<AudioSource> ().Skip (3).FirstOrDefault (a => a.isPlaying);
	}
}
