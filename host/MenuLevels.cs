// The host's builders for the menu levels: Splash, LanguageMenu, MainMenu, SettingsScene.
// The menus see the world through an orthographic camera at the origin; once FullResolution sets its size to half the
// screen height, one world unit is one pixel, x from -512 to 512 and y from -286 to 286.
using UnityEngine;

public static class MenuLevels {
	public static void Register () {
		Engine.RegisterLevel ("Splash", Splash);
		Engine.RegisterLevel ("LanguageMenu", LanguageMenu);
		Engine.RegisterLevel ("MainMenu", MainMenu);
		Engine.RegisterLevel ("SettingsScene", SettingsScene);
	}

	// The title starts so that its steps of 20 end on z 916.6.
	static void Splash () {
		Build.Obj ("Main Camera").With<SplashCamera> ().Sounds (1);
		Build.Obj ("Title", null, 0, 0, -3.4f);
	}

	// The flags hang kinematic until LanguageCamera throws them.
	static void LanguageMenu () {
		Build.Camera ("Main Camera", true).With<LanguageCamera> ();
		Transform content = Build.Obj ("Content").transform;
		string[] flags = { "Spanish", "English", "Italian" };
		for (int i = 0; i < 3; i++)
			Build.Button (flags [i], content, -300 + 300 * i, 0, 200, 130).AddComponent<Rigidbody> ().isKinematic = true;
	}

	// The mode buttons come in from the right and stop with their right end near x 540, so their colliders lie left of
	// their points; More_Games comes in from the left.
	static void MainMenu () {
		GameObject cam = Build.Camera ("Main Camera", true);
		Transform content = Build.Obj ("Content").transform;
		string[] modes = { "CampaignMode", "SurvivalMode", "Settings" }, texts = { "CampaignText", "SurvivalText", "SettingsText" };
		for (int i = 0; i < 3; i++) {
			GameObject mode = Build.Obj (modes [i], content, 1000, 148 - 100 * i).Box (300, 70);
			mode.GetComponent<BoxCollider> ().center = new Vector3 (-150, 0, 0);
			Build.Text (texts [i], mode.transform, -150, 0);
		}
		Build.Text ("ExitText", Build.Button ("Exit", content, 400, -230, 150, 60).transform);
		Build.Text ("MoreGamesText", Build.Button ("More_Games", content, -704, -50, 200, 300).transform);
		foreach (string social in new[] { "Twitter", "FaceBook" })
			Build.Obj (social, content, social == "Twitter" ? -440 : -360, 220).With<exSprite> ().With<Rigidbody> ().Box (64, 64);
		MainMenuCam menu = cam.AddComponent<MainMenuCam> ();
		cam.Sounds (4, 2);
		menu.socialFacebook = Popup ("SocialFacebook").With<SocialFacebook> ();
		menu.socialGooglePlay = Popup ("SocialGooglePlay").With<SocialGooglePlay> ();
	}

	// A social popup in front of the menu, growing from a tenth: the plate, its app (or Rate) and browser (or Later) buttons.
	public static GameObject Popup (string name) {
		GameObject popup = Build.Obj (name, null, 0, 0, -5);
		popup.transform.localScale = new Vector3 (0.1f, 0.1f, 1);
		Build.Obj ("Placa", popup.transform).With<exSpriteAnimation> ();
		Build.Button ("AppPlaca", popup.transform, -120, -60, 200, 80);
		Build.Button ("BrowserPlaca", popup.transform, 120, -60, 200, 80);
		return Build.Prefab (popup);
	}

	// Labels on the left; flags and the three sliders (tracks from x 140.4 to 459.5, bars a little longer) on the right.
	static void SettingsScene () {
		Build.Camera ("Main Camera", true).With<SettingsCam> ().Sounds (3, 0);
		Transform content = Build.Obj ("Content").transform;
		Build.Text ("TitleText", content, 0, 240);
		string[] flags = { "English", "Spanish", "Italian" };
		for (int i = 0; i < 3; i++)
			Build.Button (flags [i], content, 180 + 120 * i, 150, 100, 60);
		string[] bars = { "AmbientSoundBar", "EffectsSoundBar", "SensibilityBar" };
		string[] labels = { "LanguageText", "AmbientSoundText", "EffectsSoundText", "SensibilityText" };
		for (int i = 0; i < 4; i++)
			Build.Text (labels [i], content, -300, 150 - 80 * i);
		for (int i = 0; i < 3; i++)
			Build.Obj ("Selector", Build.Obj (bars [i], content, 300, 70 - 80 * i).Box (400, 40).transform);
		foreach (string b in new[] { "Back", "Save" }) {
			GameObject button = Build.Button (b, content, b == "Back" ? -400 : 400, -230, 150, 60).Width (150);
			Build.Text (b + "Text", button.transform);
		}
	}
}
