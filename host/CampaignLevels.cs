// The host's builders for the campaign and survival menus: CampaignMode, SeleccionArma, StoryMenu, Loading,
// LoadingWait and SurvivalMode. As in the other menus, an orthographic "Main Camera" looks down +z at a "Content"
// root that FullResolution scales; once it sets the size to half the screen height, one world unit is one pixel,
// x from -512 to 512 and y from -286 to 286.
using UnityEngine;

public static class CampaignLevels {
	public static void Register () {
		Engine.RegisterLevel ("CampaignMode", CampaignMode);
		Engine.RegisterLevel ("SeleccionArma", SeleccionArma);
		Engine.RegisterLevel ("StoryMenu", StoryMenu);
		Engine.RegisterLevel ("Loading", Loading);
		Engine.RegisterLevel ("LoadingWait", LoadingWait);
		Engine.RegisterLevel ("SurvivalMode", SurvivalMode);
	}

	// A text whose renderer the script hides or shows.
	static GameObject Label (string name, Transform parent, float x = 0, float y = 0) {
		return Build.Text (name, parent, x, y).With<Renderer> ();
	}

	// The list: plates 150 apart downwards from y 50 (where CampaignCam puts the mission it scrolls to, with the
	// stars' slots at its left end), moved up by dragging the container. The stars wait off screen to the left.
	static void CampaignMode () {
		GameObject cam = Build.Camera ("Main Camera", true);
		Transform content = Build.Obj ("Content").transform;
		Transform list = Build.Obj ("MisionContainer", content).transform;
		for (int n = 1; n <= 40; n++) {
			Transform plate = Build.Button ("Mision" + n, list, 0, 50 - 150 * (n - 1), 500, 130).transform;
			Label ("numero", plate, -180, 0);
			Build.Text ("titulo", plate, 40, 0);
		}
		Build.Obj ("Star1", content, -560, 180, -1);
		Build.Obj ("Star2", content, -560, 54, -1);
		Build.Obj ("Star3", content, -560, -60, -1);
		Build.Text ("BackText", Build.Button ("Back", content, -430, -250, 140, 60).transform);
		Build.Button ("Pack", content, 430, -250, 140, 60);
		Build.Text ("Titulo", content, 0, 250);
		cam.Sounds (4, 0);
		cam.AddComponent<CampaignCam> ();
	}

	// The plate in the middle carries the six weapons (the shown one at z -62 in front of it, the others at z 937
	// behind it, so the camera stands further back) and their name, description and BLOCKED label; its width makes
	// the slide's 40-unit steps land back on x 0.
	static void SeleccionArma () {
		GameObject cam = Build.Camera ("Main Camera", true, 0, 0, -100);
		Transform content = Build.Obj ("Content").transform;
		GameObject placa = Build.Obj ("Placa", content, 0, 20).With<exSpriteAnimation> ();
		placa.Width (408);
		foreach (string weapon in new[] { "M1911", "Katana", "AK47", "MP5", "Sniper", "Shotgun" })
			Build.Obj (weapon, placa.transform, 0, 40).With<exSpriteAnimation> ();
		Build.Text ("Name", placa.transform, 0, -60);
		Build.Text ("Description", placa.transform, 0, -100);
		Label ("Blocked", placa.transform, 0, -80);
		Build.Button ("Previous", content, -430, 20, 100, 100);
		Build.Button ("Next", content, 430, 20, 100, 100);
		foreach (string b in new[] { "Back", "Play" }) {
			GameObject button = Build.Button (b + "Button", content, b == "Back" ? -437 : 437, -250, 150, 60);
			button.Width (150);
			Build.Text (b + "Text", button.transform);
		}
		cam.Sounds (3, 0);
		cam.AddComponent<global::SeleccionArma> ();
	}

	// Any press goes on, so nothing here needs a collider.
	static void StoryMenu () {
		GameObject cam = Build.Camera ("Main Camera", true);
		Transform content = Build.Obj ("Content").transform;
		Build.Text ("Title", content, 0, 220);
		Build.Text ("Description", content, 0, 40);
		Build.Obj ("TouchPlay", content, 0, -220);
		cam.Sounds (2, 0);
		cam.AddComponent<StoryCamera> ();
	}

	static void Loading () {
		GameObject cam = Build.Camera ("Main Camera", true);
		Transform content = Build.Obj ("Content").transform;
		Build.Text ("LoadingText", content, 0, 60);
		Build.Text ("Tips", content, 0, -150);
		cam.Sounds (1, 0);
		cam.AddComponent<global::Loading> ();
	}

	static void LoadingWait () {
		Build.GuiText ("GUI Text", 0.5f, 0.5f).guiText.fontSize = 30;
		GameObject wait = Build.Obj ("LoadingWait");
		wait.Sounds (1);
		wait.AddComponent<global::LoadingWait> ();
	}

	// Six plates in two rows, each with its weapon, title, description and (2 to 6) lock label; the Facebook and
	// Twitter badges lie on the sniper and shotgun plates without colliders, so a tap on one lands on its plate.
	static void SurvivalMode () {
		GameObject cam = Build.Camera ("Main Camera", true);
		Transform content = Build.Obj ("Content").transform;
		for (int i = 1; i <= 6; i++) {
			Transform plate = Build.Button ("Weapon" + i, content, -330 + 330 * ((i - 1) % 3), i <= 3 ? 110 : -110, 300, 180).transform;
			Build.Obj ("arma", plate, 0, 20).With<exSpriteAnimation> ();
			Label ("titulo", plate, 0, -40);
			Label ("description", plate, 0, -70);
			if (i > 1)
				Label ("blocked", plate, 0, 0);
		}
		Build.Obj ("Facebook", content, 0, -110, -1);
		Build.Obj ("Twitter", content, 330, -110, -1);
		GameObject back = Build.Button ("Back", content, -437, -250, 150, 60);
		back.Width (150);
		Build.Text ("BackText", back.transform);
		cam.Sounds (3, 0);
		cam.AddComponent<SurvivalCam> ().socialFacebook = MenuLevels.Popup ("SocialFacebook").With<SocialFacebook> ();
	}
}
