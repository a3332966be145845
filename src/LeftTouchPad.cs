/*
 * Sizes and places a GUITexture pad for the current screen at start, then each unpaused frame
 * shows it opaque while its inset sits at the start position and at 20% alpha once its inset has
 * been moved.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

public class LeftTouchPad : MonoBehaviour {

	private GUITexture texture;

	private Vector2 initialPositionJoystick;
	private Vector2 actualPositionJoystick;
	
	void Start () {
		texture = GetComponent<GUITexture>();
		adaptarTextura();
        
		// Captured after adaptarTextura, so the resized position is the reference that
		// difuminarBoton compares against.
		initialPositionJoystick = new Vector2(texture.pixelInset.x, texture.pixelInset.y);
	}

	void Update () {
		if(!PauseMode.enabled){
			difuminarBoton();
		}
	}

	void adaptarTextura(){

		// Averages the width and height ratios against 1024x572; for example, 2048x1144 gives 2,
		// so a 256x256 pad at (256, 128).
		float factorAspecto = (Screen.width / 1024f + Screen.height / 572f) / 2;

		float width = 128f * factorAspecto;
		float height = 128f * factorAspecto;
		float x = width;
		float y = height / 2;
		
		base.guiTexture.pixelInset = new Rect(x,  y, width, height);
	}

	private void difuminarBoton(){
		actualPositionJoystick = new Vector2(texture.pixelInset.x, texture.pixelInset.y);
		if(actualPositionJoystick.Equals(initialPositionJoystick)){
			texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, 1f);
		}else{
			texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, 0.2f);
		}
	}
}
