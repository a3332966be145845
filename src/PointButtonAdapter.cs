/*
 * Scales a GUITexture button to the screen and places it near the bottom right, hides the whole
 * object when the selected weapon is "KATANA", and dims it to 20% alpha while a touch is on it,
 * restoring full alpha when that touch ends or the mouse is released outside it.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

public class PointButtonAdapter : MonoBehaviour {

	private GUITexture texture;
	
	private Touch touch;

	void Start () {
		texture = GetComponent<GUITexture>();
		adaptarTextura();
		detectKatana();
	}

	void Update () {
		if(!PauseMode.enabled){
			difuminarBoton();
		}
	}
	
	void adaptarTextura(){
		float factorAspecto = (Screen.width / 1024f + Screen.height / 572f) / 2;
		
		float width = texture.pixelInset.width * factorAspecto;
		float height = texture.pixelInset.height * factorAspecto;
		// Leaves a gap scaled by the width ratio left of the right edge; at 1024x572 with a
		// 64-pixel-wide texture, x = 1024 - 64 - 132 = 828.
		float x = Screen.width - width - 132 * (Screen.width / 1024f);
		float y = height / 4;
		
		texture.pixelInset = new Rect(x,  y,   width, height);
	}

	private void difuminarBoton(){
		if(Input.touchCount > 0){
			for(int i = 0; i < Input.touchCount; i++){
				if(texture.HitTest(new Vector3(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y,1))){
					// Touch is a struct, so this keeps a copy from the last frame in which a touch
					// hit the button; the Ended check below reads that copy's phase.
					touch = Input.GetTouch(i);
					texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, 0.2f);
				}
			}
		}

		try{
			if(touch.phase == TouchPhase.Ended){
				texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, 1f);
			}
		}catch(Exception){
		}

		if(Input.GetMouseButtonUp(0)){
			if(!guiTexture.HitTest(new Vector3(Input.mousePosition.x,Input.mousePosition.y,1))){
				texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, 1f);
			}
		}
	}

	private void detectKatana(){
		String arma = PlayerData.getSelectedWeapon();
		if(arma.Equals("KATANA")){
			gameObject.SetActive(false);
		}
	}
}
