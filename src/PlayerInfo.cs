/*
 * Sizes the player-info texture to the screen and anchors it near the top-right corner.
 * actualizaVida swaps the image to match the player's life, which it reads from Estats.life.
 */
using UnityEngine;

public class PlayerInfo : MonoBehaviour {

	private GUITexture texture;
	
	// Use this for initialization
	void Start () {
		texture = GetComponent<GUITexture>();
		adaptarTextura();
	}

	void adaptarTextura() {
		float textWidth = texture.pixelInset.width*(Screen.width/1024.0f);
		float textHeight = texture.pixelInset.height*(Screen.height/572.0f);
		// Subtracting the scaled size and 5 places the texture's right and top edges 5 pixels
		// inside the screen's edges.
		float x = Screen.width - textWidth-5;
		float y = Screen.height - textHeight-5;
		texture.pixelInset = new Rect(x,y,textWidth,textHeight);
	}
	
	public void actualizaVida() {
		Texture toLoad;
		// The mapping runs in reverse: life n loads "life" followed by 10 - n, so life 3 loads
		// life7. Any value outside 0 to 9, including 10, loads life0.
		switch (Estats.life) {
			case 0 : toLoad = (Texture) Resources.Load("life10"); break;
			case 1 : toLoad = (Texture) Resources.Load("life9"); break;
			case 2 : toLoad = (Texture) Resources.Load("life8"); break;
			case 3 : toLoad = (Texture) Resources.Load("life7"); break;
			case 4 : toLoad = (Texture) Resources.Load("life6"); break;
			case 5 : toLoad = (Texture) Resources.Load("life5"); break;
			case 6 : toLoad = (Texture) Resources.Load("life4"); break;
			case 7 : toLoad = (Texture) Resources.Load("life3"); break;
			case 8 : toLoad = (Texture) Resources.Load("life2"); break;
			case 9 : toLoad = (Texture) Resources.Load("life1"); break;
			default: toLoad = (Texture) Resources.Load("life0"); break;
		}
		guiTexture.texture = toLoad;
	}
}
