/*
 * Pause button. It scales its texture from a 1024x572 layout and places it at the left, either
 * just below a 103-reference-pixel top band or at the very top when isController4 is set. A click
 * on it plays a sound, fades it, opens the pause menu, sets the pause flag and disables the first
 * six player scripts. Releasing the mouse anywhere restores full opacity.
 */
using UnityEngine;
using AssemblyCSharp;

public class PauseButton : MonoBehaviour {

	public GameObject pauseMenu;
	public bool isController4;

	// Use this for initialization
	void Start () {
		adaptarTextura ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			if (guiTexture.HitTest (new Vector3( Input.mousePosition.x,  Input.mousePosition.y, 1))) {

				//volume
				GameObject.Find("Main Camera").GetComponents<AudioSource>()[1].Play();

				guiTexture.color = new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b,0.2f);
				Instantiate(pauseMenu,new Vector3(0,0,0),Quaternion.identity);
				PauseMode.enabled = true;
				deshabilitarPlayerScripts();
			}
		}

		//Ya está disponible para pausar la siguiente vez que le damos
		if (Input.GetMouseButtonUp(0)) {
			guiTexture.color = new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b,1);
		}
	}

	void adaptarTextura(){

		float widthInit = guiTexture.pixelInset.width*(Screen.width/1024.0f);
		float heightInit = guiTexture.pixelInset.height*(Screen.height/572.0f);

		float marginX = 5.0f;
		// With a 1144-pixel-high screen and a 50-pixel inset, the height becomes 100 and marginY =
		// 1144 - 206 - 100 - 10 = 828.
		float marginY = Screen.height - 103.0f*(Screen.height/572.0f) - heightInit - 10.0f;

		if(isController4){
			marginY = Screen.height - heightInit - 5.0f;
		}

		guiTexture.pixelInset = new Rect (marginX,marginY, widthInit,heightInit);

	}

	private void deshabilitarPlayerScripts(){
		MonoBehaviour[] scripts = GameObject.Find ("Player").GetComponents<MonoBehaviour> ();
		// If Player has fewer than six components, the out-of-range index throws and is only
		// logged.
		for (int i = 0; i < 6; i++) {
			try{
				scripts[i].enabled = false;
			}catch(System.Exception e){
				Debug.Log(e.Message);
			}
		}
	}
}
