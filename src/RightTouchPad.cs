using UnityEngine;

public class RightTouchPad : MonoBehaviour {

	private GUITexture texture;

	void Start () {
		texture = GetComponent<GUITexture>();
		adaptarTextura();
	}

	void adaptarTextura(){
        
		//Crea la textura de tocar con un ancho = mitad de la pantalla y alto = parte de arriba
		float width = Screen.width / 2;
		// Covers the top two thirds of the right half of the screen. For example, 1024x768 gives
		// x 512, y 256, size 512x512.
		float height = Screen.height / 1.5f;
        
		float x = width;
		float y = Screen.height - height;
        
		texture.pixelInset = new Rect(x,y,width,height);
        
		// Alpha zero makes the touch area invisible.
		texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, 0f);
	}
}
