// The campaign list, weapon carousel, story, loading and survival menu through the host's commands, then the rules
// they rest on: the carousel's wrap and locked weapons, stars kept only when better, the quick-tap rule, the scroll
// limits, and the survival plates behind progress and the social visits.
using System;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a Session through At, which forces English before the given prefs run, then
/// sends commands such as tap, wait, drag, key and focus. Results are read three ways: Shown for
/// the text or sprite frame at a path, Level for the loaded level, and the static state of
/// PlayerData, StoryCamera, CampaignCam and Controlador. That static state carries a choice from
/// one level to the next, so several tests set it in the prefs action to start partway through a
/// flow.
/// </summary>
public class CampaignTests {
	// A session on the level once its scripts have started; English and no mission result unless prefs choose.
	static Session At (string level, Action prefs = null) {
		return new Session (() => { PlayerData.setLanguage (0); if (prefs != null) prefs (); }).Run ("load " + level, "wait 0.1");
	}

	/// <summary>
	/// 0 is the top. The list opens on mission 5 at 600, which is four rows of 150.
	/// </summary>
	static float ListY () { return GameObject.Find ("MisionContainer").transform.position.y; }

	[Fact]
	public void CampaignListShowsMissionsAndOpensUnlockedOnes () {
		// Language 1 gives the Spanish texts, and the trailing space in a title is part of the
		// text.
		Session s = At ("CampaignMode", () => { PlayerData.setLanguage (1); PlayerData.setStarsMision (1, 2); });
		Assert.Equal ("Modo Campaña", s.Shown ("Content/Titulo"));
		// Two stars give mission 1 frame 3, an open mission 2 shows frame 1 in the stars test, and
		// a locked mission 3 shows frame 0, so an open row's frame is its stars plus one.
		Assert.Equal ("frame MisionContainer 3", s.Shown ("Content/MisionContainer/Mision1"));
		Assert.Equal ("Búnker de Barcelona ", s.Shown ("Content/MisionContainer/Mision2/titulo"));
		Assert.Equal ("frame MisionContainer 0", s.Shown ("Content/MisionContainer/Mision3"));
		Assert.Equal ("Bloqueada", s.Shown ("Content/MisionContainer/Mision40/titulo"));
		// A tap on the locked row leaves the list in place.
		s.Run ("tap Mision3");
		Assert.Equal ("CampaignMode", s.Level);
		s.Run ("tap Mision2");
		Assert.Equal ("SeleccionArma", s.Level);
		// The tapped mission's number reaches the story screen through this static field.
		Assert.Equal (2, StoryCamera.MISION_TO_SHOW);
		s.Run ("wait 0.1", "tap BackButton", "wait 0.1", "tap Back");
		Assert.Equal ("MainMenu", s.Level);
		s.NoErrors ();
	}

	[Fact]
	public void CarouselOpensOnLastUnlockedWeaponAndPlayStoresIt () {
		Session s = At ("SeleccionArma", () => { PlayerData.unlockWeapon ("katana"); PlayerData.unlockWeapon ("ak47"); });
		// With the katana and the AK47 unlocked, the carousel opens on the AK47, and its frame 0
		// marks an open weapon.
		Assert.Equal ("AK47", s.Shown ("Content/Placa/Name"));
		Assert.Equal ("frame AK47 0", s.Shown ("Content/Placa/AK47"));
		// One step back lands on the katana, and the one-second wait lets the plate's slide end at
		// x 0.
		s.Run ("tap Previous", "wait 1");
		Assert.Equal ("Kill them smoothly", s.Shown ("Content/Placa/Description"));
		Assert.Equal (0, GameObject.Find ("Placa").transform.position.x);
		s.Run ("tap PlayButton");
		Assert.Equal ("StoryMenu", s.Level);
		// Weapons are unlocked by lower-case ids, while the stored selection is the upper-case
		// name.
		Assert.Equal ("KATANA", PlayerData.getSelectedWeapon ());
		s.NoErrors ();
	}

	[Fact]
	public void StoryShowsChosenMissionAndATapOpensLoading () {
		Session s = At ("CampaignMode", () => PlayerData.setLanguage (2)).Run ("tap Mision1", "wait 0.1", "tap PlayButton", "wait 0.1");
		Assert.Equal ("Il Salvatore", s.Shown ("Content/Title"));
		Assert.StartsWith (" l'anno 2050", s.Shown ("Content/Description"));
		// Escape on the story screen returns to the weapon carousel.
		s.Run ("key Escape", "wait 0.1");
		Assert.Equal ("SeleccionArma", s.Level);
		s.Run ("tap PlayButton", "wait 0.1", "tap TouchPlay", "wait 0.1");
		Assert.Equal ("Loading", s.Level);
		Assert.Equal ("Caricamento", s.Shown ("Content/LoadingText"));
		s.NoErrors ();
	}

	[Fact]
	public void LoadingOpensTheMissionAfterThreeSecondsAndLoadingWaitTheCarousel () {
		Session s = At ("StoryMenu", () => StoryCamera.MISION_TO_SHOW = 1).Run ("tap TouchPlay", "wait 0.1");
		Assert.Contains (s.Shown ("Content/Tips"), new[] { "Try to shoot the zombies in the head. They will suffer more damage.",
			"Try to save bullets shooting accurately.", "Try to destroy the barrels. Burn the zombies around.",
			"Not too close to the zombies that are running.", "Collect all the chargers you find." });
		// Counting the first 0.1 s, loading is still shown at 2.9 s and gives way to Mision1 by
		// 3.1 s.
		Assert.Equal ("Loading", s.Run ("wait 2.8").Shown ("Content/LoadingText"));
		s.NoErrors ();
		Assert.Equal ("Mision1", s.Run ("wait 0.2").Level);
		s.Run ("load LoadingWait", "wait 0.25");
		Assert.Equal ("LoadingWait", s.Level);
		Assert.Equal ("SeleccionArma", s.Run ("wait 0.1").Level);
	}

	[Fact]
	public void SurvivalMenuStartsAPlayablePlate () {
		Session s = At ("SurvivalMode", () => PlayerData.availableWeapon ("katana_av")).Run ("wait 1");
		Assert.Equal ("Kill them smoothly", s.Shown ("Content/Weapon2/description"));
		Assert.Equal ("frame Placa_Arma 1", s.Shown ("Content/Weapon3"));
		// Weapon3's tap starts nothing; only the next tap, on Weapon2, loads, with survival code 2
		// and the katana selected.
		s.Run ("tap Weapon3", "tap Weapon2");
		Assert.Equal ("Loading", s.Level);
		Assert.Equal (2, Controlador.survivalCode);
		Assert.Equal ("KATANA", PlayerData.getSelectedWeapon ());
		s.NoErrors ();
		Assert.Equal ("SurvivalMision", s.Run ("wait 3.1").Level);
		Assert.Equal ("MainMenu", At ("SurvivalMode").Run ("wait 1", "tap Back").Level);
	}

	[Fact]
	public void CarouselWrapsBothWaysAndPlayIgnoresALockedWeapon () {
		Session s = At ("SeleccionArma").Run ("tap Previous", "wait 1");
		// With nothing unlocked, a step back from the first weapon wraps to the shotgun, which
		// shows locked frame 1 and an empty name.
		Assert.Equal ("frame Placa 1", s.Shown ("Content/Placa"));
		Assert.Equal ("frame Shotgun 1", s.Shown ("Content/Placa/Shotgun"));
		Assert.Equal ("", s.Shown ("Content/Placa/Name"));
		s.Run ("tap PlayButton");
		Assert.Equal ("SeleccionArma", s.Level);
		// Play did nothing on the locked plate, and Next wraps forward to the M1911 at open frame
		// 0.
		s.Run ("tap Next", "wait 1");
		Assert.Equal ("M1911", s.Shown ("Content/Placa/Name"));
		Assert.Equal ("frame Placa 0", s.Shown ("Content/Placa"));
		s.NoErrors ();
	}

	[Fact]
	public void StarsFromAWonMissionAreSavedOnlyWhenBetterAndOpenTheNext () {
		// Setting MISION_TO_UNLOCK to 1 and STARS to 2 stands for a mission 1 won with two stars.
		// After 2 s, those stars are written and mission 2 opens with none.
		Session s = At ("CampaignMode", () => { CampaignCam.MISION_TO_UNLOCK = 1; CampaignCam.STARS = 2; }).Run ("wait 2");
		Assert.Equal (2, PlayerData.getMisionStars (1));
		Assert.Equal (0, PlayerData.getMisionStars (2));
		Assert.Equal ("frame MisionContainer 1", s.Shown ("Content/MisionContainer/Mision2"));
		Assert.Equal ("Barcelona Bunker ", s.Shown ("Content/MisionContainer/Mision2/titulo"));
		// Star2 moved onto the row while Star3 stayed under Content, matching the two stars won.
		Assert.Equal ("Mision1", GameObject.Find ("Star2").transform.parent.name);
		Assert.Equal ("Content", GameObject.Find ("Star3").transform.parent.name);
		s.NoErrors ();
		// A stored 3 beats the new 2, so it is kept, no star moves, and STARS ends at -1.
		s = At ("CampaignMode", () => { PlayerData.setStarsMision (1, 3); CampaignCam.MISION_TO_UNLOCK = 1; CampaignCam.STARS = 2; }).Run ("wait 2");
		Assert.Equal (3, PlayerData.getMisionStars (1));
		Assert.Equal ("Content", GameObject.Find ("Star1").transform.parent.name);
		Assert.Equal (-1, CampaignCam.STARS);
	}

	[Fact]
	public void AMissionOpensOnlyWhenReleasedQuicklyOnIt () {
		Session s = At ("CampaignMode", () => PlayerData.setStarsMision (1, 1));
		Input.MoveMouse (Host.ScreenPoint ("Mision1"));
		Input.PressMouse (0);
		// Held for 0.35 s, the press is too long to open Mision1 on release.
		s.Run ("wait 0.35");
		Input.ReleaseMouse (0);
		s.Run ("wait 0.1", "drag Mision1 0 -300");  // the list stops at its top after 150, so the release lands on Mision2
		Assert.Equal ("CampaignMode", s.Level);
		Assert.Equal (0, ListY ());
		s.Run ("tap Mision2");
		Assert.Equal ("SeleccionArma", s.Level);
		Assert.Equal (2, StoryCamera.MISION_TO_SHOW);
	}

	[Fact]
	public void DragScrollsTheListWithinItsLimits () {
		// One star on each of missions 1 to 4 opens up to mission 5.
		Session s = At ("CampaignMode", () => { for (int i = 1; i < 5; i++) PlayerData.setStarsMision (i, 1); });
		Assert.Equal (600, ListY ());  // opens on the last mission unlocked
		s.Run ("drag Mision5 0 -1000");
		Assert.Equal (0, ListY ());
		s.Run ("drag Mision1 0 6000");
		Assert.Equal (5600, ListY ());
		s.Run ("drag Mision38 0 300");  // steps that would pass 3154.126 * 572 / 320 are skipped
		// From 5600, the list gains only 30 of the 300 and stays below the limit of about 5638.
		Assert.Equal (5630, ListY ());
		s.NoErrors ();
	}

	[Fact]
	public void SniperAndShotgunWaitForTheirSocialVisits () {
		Session s = At ("SurvivalMode", () => { PlayerData.availableWeapon ("sniper_av"); PlayerData.availableWeapon ("shotgun_av"); });
		Assert.Equal ("frame Placa_Arma 1", s.Shown ("Content/Weapon5"));
		s.Run ("wait 1", "tap Facebook", "wait 0.3", "tap BrowserPlaca", "focus off", "wait 4.5", "focus on");
		// A 4.5 s absence after the Facebook visit leaves its status false, removes the panel and
		// turns the sniper plate to frame 0.
		Assert.False (PlayerData.getFacebookStatus ());
		Assert.Null (GameObject.Find ("SocialFacebook(Clone)"));
		Assert.Equal ("frame Placa_Arma 0", s.Shown ("Content/Weapon5"));
		// A 3 s absence on the Twitter visit sets its status, and the shotgun plate keeps frame 1.
		s.Run ("tap Twitter", "focus off", "wait 3", "focus on");
		Assert.True (PlayerData.getTwitterStatus ());
		Assert.Equal ("frame Placa_Arma 1", s.Shown ("Content/Weapon6"));
		// A second visit with a 4.5 s absence clears the Twitter status, yet the shotgun plate
		// still starts the level.
		s.Run ("tap Twitter", "focus off", "wait 4.5", "focus on", "tap Weapon6");
		Assert.False (PlayerData.getTwitterStatus ());
		Assert.Equal ("Loading", s.Level);
		Assert.Equal ("SHOTGUN", PlayerData.getSelectedWeapon ());
		s.NoErrors ();
	}
}
