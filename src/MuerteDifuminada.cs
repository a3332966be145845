using UnityEngine;

/// <summary>
/// Full-screen fade that starts transparent and gains 0.01 alpha each frame.
/// </summary>
public class MuerteDifuminada : MonoBehaviour {

	// Use this for initialization
	void Start () {
		adaptarTextura();
	}
	
	// Update is called once per frame
	void Update () {
		// The increase is per frame, so the fade speed depends on frame rate; at 60 fps it reaches
		// full opacity in about 1.7 s.
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + 0.01f);
	}

	void adaptarTextura() {
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0);
	}
}
