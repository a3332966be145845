// The host's builder for the Tutorial level: the Controlador with Tutorial and the four hints it removes.
using UnityEngine;

public static class TutorialLevel {
	public static void Register () {
		Engine.RegisterLevel ("Tutorial", () => {
			Tutorial tutorial = Build.Obj ("Controlador").AddComponent<Tutorial> ();
			// Each hint lies over the control it tells of, handed to Tutorial in the order of its number.
			tutorial.informers = new GameObject[] {
				Build.Gui ("LeftTouchPadTutorial", 0.15f, 0.2f, 200, 150).With<LeftTouchPadTutorial> (),
				Build.Gui ("RightTouchPadTutorial", 0.85f, 0.2f, 200, 150).With<RightTouchPadTutorial> (),
				Build.Gui ("ShotTutorial", 0.85f, 0.6f, 200, 100).With<ShotTutorial> (),
				Build.Gui ("PointTutorial", 0.6f, 0.6f, 200, 100).With<PointTutorial> ()
			};
		});
	}
}
