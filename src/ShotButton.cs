/*
 * Scales a GUITexture button to the screen and anchors it to the bottom-right corner, then each
 * unpaused frame dims it to 20% alpha while a touch is over it and restores full alpha when the
 * stored touch has ended or a mouse release lands outside it.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

public class ShotButton : MonoBehaviour {

	private GUITexture texture;

	private Touch touch;
	
	void Start () {
		texture = GetComponent<GUITexture>();
		adaptarTextura();
	}
	
	void Update () {
		if(!PauseMode.enabled){
			difuminarBoton();
		}
	}
	
	void adaptarTextura(){
		// At 1280x720 this gives (1.25 + 1.259) / 2, about 1.25, multiplied into the texture's
		// authored size.
		float factorAspecto = (Screen.width / 1024f + Screen.height / 572f) / 2;

		float width = texture.pixelInset.width * factorAspecto;
		float height = texture.pixelInset.height * factorAspecto;
		// Flush with the right edge, raised half its own height above the bottom.
		float x = Screen.width - width;
		float y = height / 2;
		
		texture.pixelInset = new Rect(x,  y,   width, height);
	}

	private void difuminarBoton(){
		if(Input.touchCount > 0){
			for(int i = 0; i < Input.touchCount; i++){
				if(texture.HitTest(new Vector3(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y,1))){
					// Keeps a copy of the last touch that hit the button; later frames check its
					// phase to restore full alpha.
					touch = Input.GetTouch(i);
					texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, 0.2f);
				}
			}
		}

		try{
			if(touch.phase == TouchPhase.Ended){
				texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, 1f);
			}
		}catch(Exception e){
			Debug.Log(e.Message);
		}

		if(Input.GetMouseButtonUp(0)){
			if(!guiTexture.HitTest(new Vector3(Input.mousePosition.x,Input.mousePosition.y,1))){
				texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, 1f);
			}
		}
	}
}
