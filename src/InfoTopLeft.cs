using UnityEngine;

public class InfoTopLeft : MonoBehaviour {
	private GUITexture texture;

	// Use this for initialization
	void Start () {
		texture = GetComponent<GUITexture> ();
		adaptarTextura ();
	}

	private void adaptarTextura(){

		// Height is fixed at 103 reference pixels, the same band the pause button is placed below.
		float heightInit = 103 * (Screen.height / 572.0f);
		float widthInit = texture.pixelInset.width * (Screen.width / 1024.0f);
		
		float xInit = 5;
		// Top-aligned with a 5-pixel margin, using the height applied above.
		float yInit = Screen.height - heightInit - 5;

		texture.pixelInset = new Rect (xInit, yInit, widthInit, heightInit);
	}
	
}
