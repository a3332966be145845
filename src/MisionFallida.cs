/*
 * Resizes the inset by the screen's ratio to 1024x572. The x and y offsets equal minus half the
 * scaled width and height, which centers the texture on its anchor; a height of 200 gives y =
 * -100.
 */
using UnityEngine;

public class MisionFallida : MonoBehaviour {

	private GUITexture texture;
	
	// Use this for initialization
	void Start () {
		texture = GetComponent<GUITexture>();
		adaptarTextura ();
	}
	
	void adaptarTextura() {

		float textWidth = texture.pixelInset.width * (Screen.width / 1024.0f);
		float textHeight = texture.pixelInset.height * (Screen.height / 572.0f);
		float x = (-1) * (Screen.width/2) + (Screen.width - textWidth) / 2;
		float y = (-1) * (textHeight / 2);
		texture.pixelInset = new Rect (x, y, textWidth, textHeight);
	}
}
