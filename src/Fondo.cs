/*
 * Scales the background texture from a 1024x572 reference size to the current screen and pins it
 * to the bottom-left corner.
 */
using UnityEngine;

public class Fondo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		adaptarTextura ();
	}

	
	void adaptarTextura(){
		float widthInit = guiTexture.pixelInset.width*(Screen.width/1024.0f);
		float heightInit = guiTexture.pixelInset.height*(Screen.height/572.0f);

		
		guiTexture.pixelInset = new Rect (0, 0, widthInit,heightInit);
	}
}
