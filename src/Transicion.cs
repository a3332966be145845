/*
 * Stretches its GUITexture over the screen, then lowers alpha by 0.01 per frame and destroys its
 * object at zero.
 */
using UnityEngine;

public class Transicion : MonoBehaviour {

	void Start () {
		guiTexture.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
	}
	
	void Update () {
		guiTexture.color = new Color (guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a - 0.01f);

		if (guiTexture.color.a <= 0) {
			Destroy(this.gameObject);
		}
	}
}
