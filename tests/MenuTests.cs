// Splash, language choice, main menu and settings through the host's commands, then the rules they rest on:
// social visits counted only after more than 4 s away, the rating prompt's conditions, slider ends, Back dropping changes.
using System;
using System.Linq;
using AssemblyCSharp;
using Plugins.Admob;
using UnityEngine;
using Xunit;

public class MenuTests {
	// A session on the level, English chosen, once its buttons have come in.
	static Session At (string level, Action prefs = null) {
		// Language 0 is set before prefs runs, so a prefs action can still change it; the level is
		// then loaded directly with a load command instead of through the splash.
		return new Session (() => { PlayerData.setLanguage (0); if (prefs != null) prefs (); }).Run ("load " + level, "wait 2");
	}

	/// <summary>
	/// GameObject.Find returns null for a missing path, so reading its transform throws and fails
	/// the test instead of yielding a position.
	/// </summary>
	static float X (string path) { return GameObject.Find (path).transform.position.x; }

	[Fact]
	public void SplashStoresMissionTextsThenOpensLanguageMenuOrMainMenu () {
		Session s = new Session ().Run ("tap Title", "wait 0.8");  // no camera looks at the Title: a mistake, logged
		Assert.Contains (s.Log, l => l.StartsWith ("cannot tap Title"));
		Assert.Equal (916.6f, GameObject.Find ("Title").transform.position.z, 2);
		// The splash writes each mission's text under a language prefix and the mission number:
		// getContent's first argument 0, 1 and 2 pairs with the keys en, es and it. Checking
		// mission 1 and mission 40 checks both ends of the range.
		Assert.Equal (MisionContent.getContent (0, 1), PlayerPrefs.GetString ("en1"));
		Assert.Equal (MisionContent.getContent (1, 40), PlayerPrefs.GetString ("es40"));
		Assert.Equal (MisionContent.getContent (2, 40), PlayerPrefs.GetString ("it40"));
		// The clock is now 0.8 + 0.9 = 1.7 s, so the splash is still shown; by 2.0 s it has
		// switched.
		Assert.Equal ("Splash", s.Run ("wait 0.9").Level);
		Assert.Equal ("LanguageMenu", s.Run ("wait 0.3").Level);
		s.NoErrors ();
		// With a language already set, the same 2 s on the splash lead to the main menu instead of
		// the language menu.
		Assert.Equal ("MainMenu", new Session (() => PlayerData.setLanguage (2)).Run ("wait 2").Level);
	}

	[Fact]
	public void LanguageMenuStoresTappedFlagAndOpensMainMenu () {
		Session s = new Session ().Run ("wait 3");
		Assert.Equal ("frame Italian 1", s.Shown ("Content/Italian"));
		s.Run ("tap Spanish", "wait 0.5");
		Assert.Equal ("MainMenu", s.Level);
		Assert.Equal (Variables.spanish, PlayerData.getLanguage ());
		Assert.Equal ("MODO CAMPAÑA", s.Shown ("Content/CampaignMode/CampaignText"));
		s.NoErrors ();
		// On the language menu Escape quits, which the host logs as a quit line.
		Assert.Contains ("[quit]", new Session ().Run ("wait 3", "key Escape").Log);
	}

	[Fact]
	public void MainMenuButtonsSlideInAndOpenTheirLevels () {
		Session s = At ("MainMenu");
		foreach (string b in new[] { "CampaignMode", "SurvivalMode", "Settings" })
			Assert.InRange (X (b), 512, 557);
		Assert.Equal ("SURVIVAL MODE", s.Shown ("Content/SurvivalMode/SurvivalText"));
		// Interstitials are counted before and after the tap, so ones shown while the menu loaded
		// don't affect the result.
		Func<int> ads = () => s.Log.Count (l => l.StartsWith ("Admob: DisplayInterstitial"));
		int before = ads ();
		s.Run ("tap More_Games", "wait 0.3");
		Assert.Equal (before + 1, ads ());
		// SurvivalMode comes last so that the Main Camera found afterwards belongs to the survival
		// menu.
		foreach (string level in new[] { "CampaignMode", "SettingsScene", "SurvivalMode" }) {
			// Each tap leaves the menu, so it is reloaded and given 2 s before each tap; the
			// Settings button opens the level named SettingsScene.
			s.Run ("load MainMenu", "wait 2", "tap " + (level == "SettingsScene" ? "Settings" : level));
			Assert.Equal (level, s.Level);
		}
		AudioSource ambient = GameObject.Find ("Main Camera").GetComponent<AudioSource> ();
		Assert.True (ambient.isPlaying && ambient.time >= 2);  // the main menu's music goes on in the survival menu
		s.Run ("load MainMenu", "wait 2", "tap Exit");
		Assert.Contains ("[quit]", s.Log);
		s.NoErrors ();
	}

	[Fact]
	public void SettingsPlacesSlidersFromSavedLevelsAndSaveStoresAll () {
		// Effects is left unset and so stays at its default of 1, which puts its selector at the
		// track's far end.
		Session s = At ("SettingsScene", () => { PlayerData.setSoundAmbient (0); PlayerData.setSensibility (0.25f); });
		// The track runs from 140.4 to 459.5, which is 319.1 long, and a level sets the selector
		// at 140.4 + level × 319.1. For example, sensibility 0.25 gives 140.4 + 79.775 = 220.175.
		Assert.Equal (140.4f, X ("AmbientSoundBar/Selector"), 2);
		Assert.Equal (459.5f, X ("EffectsSoundBar/Selector"), 2);
		Assert.Equal (220.175f, X ("SensibilityBar/Selector"), 1);
		Assert.Equal ("Ambient Sound", s.Shown ("Content/AmbientSoundText"));
		Assert.Same (AdSize.FULL_BANNER, AdmobPlugin.bannerSize);
		// The effects drag and the language tap change only the scene until Save stores them.
		s.Run ("drag EffectsSoundBar -100 0", "tap Italian");
		Assert.Equal ("frame italian 1", s.Shown ("Content/Italian"));
		s.Run ("tap Save", "wait 0.5");
		Assert.Equal ("MainMenu", s.Level);
		// The saved level is read back from the selector's place on the track, so (200 − 140.4) /
		// 319.1 ≈ 0.187 means the drag left the selector at 200.
		Assert.Equal ((200 - 140.4f) / 319.1f, PlayerData.getSoundEffects (), 3);
		Assert.Equal (0f, PlayerData.getSoundAmbient ());
		Assert.Equal (0.25f, PlayerData.getSensibility ());
		Assert.Equal (Variables.italian, PlayerData.getLanguage ());
		// Saving the language also switches the main menu's texts to it.
		Assert.Equal ("MODO CAMPAGNA", s.Shown ("Content/CampaignMode/CampaignText"));
		s.NoErrors ();
	}

	[Fact]
	public void SliderStaysWithinItsTrackAndBackDropsChanges () {
		Session s = At ("SettingsScene");
		s.Run ("drag AmbientSoundBar 1000 0");  // pressed at x 300, then steps of 33.3: 433.3 lies in the track, 466.7 past its end
		Assert.Equal (433.33f, X ("AmbientSoundBar/Selector"), 2);
		// The drag is pressed at 300 again, and 300 − 4 × 33.33 = 166.67; a fifth step, to 133.3,
		// would fall before the track's start at 140.4.
		s.Run ("drag AmbientSoundBar -1000 0");
		Assert.Equal (166.67f, X ("AmbientSoundBar/Selector"), 2);
		// Back leaves without saving, so both the slider change and the Spanish flag are dropped
		// and the stored levels stay as they were.
		s.Run ("tap Spanish", "tap Back", "wait 0.5");
		Assert.Equal ("MainMenu", s.Level);
		Assert.Equal (1f, PlayerData.getSoundAmbient ());
		Assert.Equal (Variables.english, PlayerData.getLanguage ());
		s.NoErrors ();
	}

	[Fact]
	public void SocialVisitCountsOnlyAfterMoreThanFourSecondsAway () {
		Session s = At ("MainMenu").Run ("tap FaceBook", "wait 0.5");
		Assert.Equal ("frame OnBrowser_En 0", s.Shown ("Content/SocialFacebook(Clone)/BrowserPlaca"));
		// 3.9 s away is not more than 4 s, so the visit is still owed (the status stays true),
		// although the panel closes on return.
		s.Run ("tap BrowserPlaca", "focus off", "wait 3.9", "focus on");
		Assert.Null (GameObject.Find ("SocialFacebook(Clone)"));
		Assert.True (PlayerData.getFacebookStatus ());
		// 4.5 s away counts as a visit, so it is recorded and the status turns false.
		s.Run ("tap FaceBook", "wait 0.5", "tap AppPlaca", "focus off", "wait 4.5", "focus on");
		Assert.False (PlayerData.getFacebookStatus ());
		// Twitter opens without a panel, so focus goes off right after the tap.
		s.Run ("tap Twitter", "focus off", "wait 3.9", "focus on");
		Assert.True (PlayerData.getTwitterStatus ());
		s.Run ("tap Twitter", "focus off", "wait 4.5", "focus on");
		Assert.False (PlayerData.getTwitterStatus ());
		Assert.Contains (s.Log, l => l.StartsWith ("[url] fb://"));
		s.NoErrors ();
	}

	/// <summary>
	/// Builds a prefs action that adds main-menu entries, sets mission 1's stars, and optionally
	/// marks the game as rated before the first level is built.
	/// </summary>
	static Action Entries (int entries, int stars, bool rated) {
		return () => {
			for (int i = 0; i < entries; i++)
				PlayerData.setNewEntryOnMainMenu ();
			PlayerData.setStarsMision (1, stars);
			if (rated)
				PlayerData.setGooglePlayStatus ();
		};
	}

	[Fact]
	public void RatingPromptNeedsElevenEntriesProgressAndNoRating () {
		// Each set misses exactly one condition: one entry too few, no stars on mission 1, or a
		// rating already recorded.
		foreach (Action missing in new[] { Entries (9, 1, false), Entries (10, 0, false), Entries (10, 1, true) }) {
			At ("MainMenu", missing);
			Assert.Null (GameObject.Find ("SocialGooglePlay(Clone)"));
		}
		Session s = At ("MainMenu", Entries (10, 1, false));
		Assert.Equal ("frame Later_En 0", s.Shown ("Content/SocialGooglePlay(Clone)/BrowserPlaca"));
		// Showing the prompt resets the entry count, so the prompt needs another round of entries
		// before it can appear again.
		Assert.Equal (0, PlayerData.getNumberEntriesOnMainMenu ());
		// The Later button closes the prompt without recording a rating, so the rating stays owed.
		s.Run ("tap BrowserPlaca", "wait 0.3");
		Assert.Null (GameObject.Find ("SocialGooglePlay(Clone)"));
		Assert.True (PlayerData.getGooglePlayStatus ());
		// Going to rate and staying away for more than 4 s records the rating, the same rule the
		// social visits follow.
		s = At ("MainMenu", Entries (10, 1, false)).Run ("tap AppPlaca", "focus off", "wait 4.5", "focus on", "wait 0.1");
		Assert.Null (GameObject.Find ("SocialGooglePlay(Clone)"));
		Assert.False (PlayerData.getGooglePlayStatus ());
		s.NoErrors ();
	}
}
