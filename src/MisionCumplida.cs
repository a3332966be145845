/*
 * Scales the texture inset from a 1024x572 base to the screen. The offsets reduce to minus half
 * the width and minus half the height, so the texture is centered on its position; for example, a
 * width of 512 gives x = -256.
 */
using UnityEngine;


public class MisionCumplida : MonoBehaviour {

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
