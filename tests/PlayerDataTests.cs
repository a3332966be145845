// PlayerData's rules through its calls and SoundFactory's two kinds.
// Each test starts on a fresh engine with empty PlayerPrefs.
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class PlayerDataTests {
	/// <summary>
	/// xUnit creates a new instance of the class for each test, so this initializer gives every
	/// test its own Session.
	/// </summary>
	readonly Session s = new Session ();

	[Fact]
	public void LanguageIsChosenOnlyOnceSet () {
		// Before any choice the language reads as English but does not count as selected.
		Assert.Equal (Variables.english, PlayerData.getLanguage ());
		Assert.False (PlayerData.isLanguageSelected ());
		PlayerData.setLanguage (Variables.english);
		Assert.True (PlayerData.isLanguageSelected ());
		// A second setLanguage replaces the first; Italian is stored as 2.
		PlayerData.setLanguage (Variables.italian);
		Assert.Equal (2, PlayerData.getLanguage ());
	}

	[Fact]
	public void MissionsOpenOneAfterAnother () {
		// Only mission 1 starts open, with 0 stars; locked missions, up to 40, read −1.
		Assert.Equal (0, PlayerData.getMisionStars (1));
		Assert.Equal (-1, PlayerData.getMisionStars (2));
		Assert.Equal (-1, PlayerData.getMisionStars (40));
		PlayerData.setStarsMision (1, 2);
		Assert.Equal (2, PlayerData.getMisionStars (1));
		Assert.Equal (0, PlayerData.getMisionStars (2));
		Assert.Equal (-1, PlayerData.getMisionStars (3));
		PlayerData.setStarsMision (3, 1);
		PlayerData.setStarsMision (2, 3);
		// Mission 3 can take stars before mission 2 is done.
		Assert.Equal (1, PlayerData.getMisionStars (3));  // opening n+1 keeps the stars it already has
		Assert.Equal (0, PlayerData.getMisionStars (4));
	}

	[Fact]
	public void WeaponsUnlockAndBecomeAvailableInOrder () {
		// A weapon's index here matches the number getLastUnlockedWeapon returns: mp5 is 3 and
		// shotgun is 5.
		string[] names = { "m1911", "katana", "ak47", "mp5", "sniper", "shotgun" };
		Assert.True (PlayerData.isUnlockedWeapon ("m1911"));
		for (int i = 1; i < names.Length; i++)
			Assert.False (PlayerData.isUnlockedWeapon (names [i]));
		Assert.Equal (0, PlayerData.getLastUnlockedWeapon ());
		PlayerData.unlockWeapon ("mp5");
		Assert.True (PlayerData.isUnlockedWeapon ("mp5"));
		Assert.Equal (3, PlayerData.getLastUnlockedWeapon ());
		PlayerData.unlockWeapon ("katana");
		// Unlocking katana (1) after mp5 leaves the result at 3, so the highest unlocked index is
		// returned, not the latest one unlocked.
		Assert.Equal (3, PlayerData.getLastUnlockedWeapon ());
		PlayerData.unlockWeapon ("shotgun");
		Assert.Equal (5, PlayerData.getLastUnlockedWeapon ());

		for (int i = 1; i <= 5; i++) {
			Assert.False (PlayerData.isAvailableWeapon (i));
			// availableWeapon takes the weapon's name with an _av suffix, while isAvailableWeapon
			// takes its index. Making one weapon available leaves the next one unavailable.
			PlayerData.availableWeapon (names [i] + "_av");
			Assert.True (PlayerData.isAvailableWeapon (i));
			if (i < 5)
				Assert.False (PlayerData.isAvailableWeapon (i + 1));
		}
	}

	[Fact]
	public void SocialVisitsAreOwedUntilRecorded () {
		// On empty prefs all three visits read true, meaning each is still owed.
		Assert.True (PlayerData.getFacebookStatus ());
		Assert.True (PlayerData.getTwitterStatus ());
		Assert.True (PlayerData.getGooglePlayStatus ());
		PlayerData.setFacebookStatus ();
		Assert.False (PlayerData.getFacebookStatus ());
		Assert.True (PlayerData.getTwitterStatus ());
		PlayerData.setTwitterStatus ();
		Assert.False (PlayerData.getTwitterStatus ());
		Assert.True (PlayerData.getGooglePlayStatus ());
		PlayerData.setGooglePlayStatus ();
		Assert.False (PlayerData.getGooglePlayStatus ());
	}

	[Fact]
	public void EntriesCountUntilResetAndPlayMuchNeedsStars () {
		Assert.Equal (0, PlayerData.getNumberEntriesOnMainMenu ());
		PlayerData.setNewEntryOnMainMenu ();
		PlayerData.setNewEntryOnMainMenu ();
		Assert.Equal (2, PlayerData.getNumberEntriesOnMainMenu ());
		PlayerData.resetNumberEntriesOnMainMenu ();
		Assert.Equal (0, PlayerData.getNumberEntriesOnMainMenu ());
		PlayerData.setNewEntryOnMainMenu ();
		Assert.Equal (1, PlayerData.getNumberEntriesOnMainMenu ());

		// hasPlayMuch needs stars on mission 1: setting 0 stars is not enough, while 1 star is.
		Assert.False (PlayerData.hasPlayMuch ());
		PlayerData.setStarsMision (1, 0);
		Assert.False (PlayerData.hasPlayMuch ());
		PlayerData.setStarsMision (1, 1);
		Assert.True (PlayerData.hasPlayMuch ());
	}

	[Fact]
	public void SoundFactorySetsAmbientOrEffectsLevel () {
		// These are the defaults on empty prefs: the pistol and a sensibility of 0.5.
		Assert.Equal ("PISTOLA", PlayerData.getSelectedWeapon ());
		Assert.Equal (0.5f, PlayerData.getSensibility ());
		AudioSource source = new GameObject ("Sound").AddComponent<AudioSource> ();
		source.volume = 0;
		SoundFactory.manageSoundVolume (source, "effect");
		Assert.Equal (1f, source.volume);  // both levels are 1 until set
		PlayerData.setSoundAmbient (0.25f);
		PlayerData.setSoundEffects (0.75f);
		// The kind string picks the level: "ambient" applies the ambient level and "effect" the
		// effects level.
		SoundFactory.manageSoundVolume (source, "ambient");
		Assert.Equal (0.25f, source.volume);
		SoundFactory.manageSoundVolume (source, "effect");
		Assert.Equal (0.75f, source.volume);
	}
}
