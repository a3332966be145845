using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The player's saved state, all of it kept in PlayerPrefs: language, selected weapon, sound and
	/// sensibility levels, mission stars, unlocked and available weapons, the social visits still
	/// owed and the number of entries on the main menu.
	/// </summary>
	public class PlayerData
	{
		const string LANGUAGE = "language";
		const string SELECTED_WEAPON = "selectedWeapon";
		const string SOUND_AMBIENT = "soundAmbient";
		const string SOUND_EFFECTS = "soundEffects";
		const string SENSIBILITY = "sensibility";
		const string MISION = "mision";
		const string UNLOCKED = "unlocked_";
		const string AVAILABLE = "available_";
		const string FACEBOOK = "facebookDone";
		const string TWITTER = "twitterDone";
		const string GOOGLE_PLAY = "googlePlayDone";
		const string ENTRIES = "mainMenuEntries";

		/// <summary>
		/// SeleccionArma's order: 0 m1911, 1 katana, 2 ak47, 3 mp5, 4 sniper, 5 shotgun.
		/// </summary>
		static readonly string[] weapons = { "m1911", "katana", "ak47", "mp5", "sniper", "shotgun" };

		// Language: 0 English, 1 Spanish, 2 Italian (Variables).
		public static int getLanguage(){
			return PlayerPrefs.GetInt(LANGUAGE, Variables.english);
		}

		public static void setLanguage(int language){
			PlayerPrefs.SetInt(LANGUAGE, language);
		}

		public static bool isLanguageSelected(){
			return PlayerPrefs.HasKey(LANGUAGE);
		}

		// Selected weapon: "PISTOLA", "KATANA", "AK47", "MP5", "SNIPER" or "SHOTGUN".
		public static string getSelectedWeapon(){
			return PlayerPrefs.GetString(SELECTED_WEAPON, "PISTOLA");
		}

		public static void setSelectedWeapon(string weapon){
			PlayerPrefs.SetString(SELECTED_WEAPON, weapon);
		}

		// Levels from 0 to 1.
		public static float getSoundAmbient(){
			return PlayerPrefs.GetFloat(SOUND_AMBIENT, 1f);
		}

		public static void setSoundAmbient(float level){
			PlayerPrefs.SetFloat(SOUND_AMBIENT, level);
		}

		public static float getSoundEffects(){
			return PlayerPrefs.GetFloat(SOUND_EFFECTS, 1f);
		}

		public static void setSoundEffects(float level){
			PlayerPrefs.SetFloat(SOUND_EFFECTS, level);
		}

		public static float getSensibility(){
			return PlayerPrefs.GetFloat(SENSIBILITY, 0.5f);
		}

		public static void setSensibility(float level){
			PlayerPrefs.SetFloat(SENSIBILITY, level);
		}

		/// <summary>
		/// Stars of mission n, or -1 while it is locked. Mission 1 is open (0 stars) from the start.
		/// </summary>
		public static int getMisionStars(int mision){
			return PlayerPrefs.GetInt(MISION + mision, mision == 1 ? 0 : -1);
		}

		/// <summary>
		/// Stores the stars of mission n and opens mission n + 1 if it is still locked.
		/// </summary>
		public static void setStarsMision(int mision, int stars){
			PlayerPrefs.SetInt(MISION + mision, stars);
			if(getMisionStars(mision + 1) == -1) {
				PlayerPrefs.SetInt(MISION + (mision + 1), 0);
			}
		}

		/// <summary>
		/// True once mission 1 has been won, that is, it has stars.
		/// </summary>
		public static bool hasPlayMuch(){
			return getMisionStars(1) > 0;
		}

		// Weapons: "m1911", "katana", "ak47", "mp5", "sniper", "shotgun"; the pistol is unlocked
		// from the start.
		public static void unlockWeapon(string weapon){
			PlayerPrefs.SetInt(UNLOCKED + weapon, 1);
		}

		public static bool isUnlockedWeapon(string weapon){
			return PlayerPrefs.GetInt(UNLOCKED + weapon, weapon == weapons[0] ? 1 : 0) == 1;
		}

		/// <summary>
		/// Marks a weapon available in survival mode; the key is the weapon's name plus "_av", e.g.
		/// "katana_av".
		/// </summary>
		public static void availableWeapon(string weaponKey){
			PlayerPrefs.SetInt(AVAILABLE + weaponKey, 1);
		}

		/// <summary>
		/// Whether weapon i (1 katana, 2 ak47, 3 mp5, 4 sniper, 5 shotgun) was made available; any
		/// other index gives false.
		/// </summary>
		public static bool isAvailableWeapon(int weapon){
			if(weapon < 1 || weapon >= weapons.Length) {
				return false;
			}
			return PlayerPrefs.GetInt(AVAILABLE + weapons[weapon] + "_av", 0) == 1;
		}

		/// <summary>
		/// Index, in SeleccionArma's order, of the highest unlocked weapon; 0 (the pistol) at least.
		/// </summary>
		public static int getLastUnlockedWeapon(){
			int last = 0;
			for(int i = 0; i < weapons.Length; i++) {
				if(isUnlockedWeapon(weapons[i])) {
					last = i;
				}
			}
			return last;
		}

		// Social: true while that visit (or the rating) is still owed.
		public static bool getFacebookStatus(){
			return PlayerPrefs.GetInt(FACEBOOK, 0) == 0;
		}

		public static void setFacebookStatus(){
			PlayerPrefs.SetInt(FACEBOOK, 1);
		}

		public static bool getTwitterStatus(){
			return PlayerPrefs.GetInt(TWITTER, 0) == 0;
		}

		public static void setTwitterStatus(){
			PlayerPrefs.SetInt(TWITTER, 1);
		}

		public static bool getGooglePlayStatus(){
			return PlayerPrefs.GetInt(GOOGLE_PLAY, 0) == 0;
		}

		public static void setGooglePlayStatus(){
			PlayerPrefs.SetInt(GOOGLE_PLAY, 1);
		}

		// Entries on the main menu.
		public static void setNewEntryOnMainMenu(){
			PlayerPrefs.SetInt(ENTRIES, getNumberEntriesOnMainMenu() + 1);
		}

		public static int getNumberEntriesOnMainMenu(){
			return PlayerPrefs.GetInt(ENTRIES, 0);
		}

		public static void resetNumberEntriesOnMainMenu(){
			PlayerPrefs.SetInt(ENTRIES, 0);
		}
	}
}
