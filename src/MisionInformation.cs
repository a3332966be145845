/*
 * Scales the inset by the screen's ratio to 1024x572, then places it at x = (W - w)/2 and y = H/2
 * - h/2, which centers a w-by-h box inside the W-by-H screen.
 */
using UnityEngine;

public class MisionInformation : MonoBehaviour {

	GUITexture textura;

	// Use this for initialization
	void Start () {
		textura = GetComponent<GUITexture>();
		adaptarTextura();
	}

	void adaptarTextura() {
		float textWidth = textura.pixelInset.width*(Screen.width/1024.0f);
		float textHeight = textura.pixelInset.height*(Screen.height/572.0f);
		float x = (Screen.width - textWidth)/2;
		float y = Screen.height/2-textHeight/2;
		textura.pixelInset = new Rect(x,y,textWidth,textHeight);
	}

}
