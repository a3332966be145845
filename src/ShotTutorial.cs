using UnityEngine;

public class ShotTutorial : MonoBehaviour {
	void Update () {
		if (Input.touchCount > 0) {
			// Any touch over this hint sends "quitarInformer" with 2.
			for (int i = 0; i < Input.touchCount; i++) {		
				//do something for all touches on the GUITexture
				
				//comprobamos si el texture esta sobre el Touch correcto
				if (guiTexture.HitTest (new Vector3(Input.GetTouch (i).position.x,Input.GetTouch (i).position.y,1f))) {											
					GameObject.Find ("Controlador").SendMessage ("quitarInformer", 2);				
				}				
			}
		}
	}
}
