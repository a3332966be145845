/*
 * Exit button on the pause menu. It scales its texture from a 1024x572 layout, centers and resizes
 * its label and translates it. A click plays a sound, shows the pressed image, clears the shared
 * pause flag and loads the survival or campaign menu scene, depending on the current scene's name.
 */
using UnityEngine;
using AssemblyCSharp;

public class Salir : MonoBehaviour {

	// Use this for initialization
	void Start () {
		adaptarTextura ();
		adaptarTexto ();

		translateText ();
	}
	
	// Update is called once per frame
	void Update () {
		touchListeners ();
	}

	void adaptarTextura(){

		float widthInit = guiTexture.pixelInset.width*(Screen.width/1024.0f);
		float heightInit = guiTexture.pixelInset.height*(Screen.height/572.0f);

		float initX = (652*(Screen.width/1024.0f)-widthInit)/2.0f;
		// Puts the button in the lower of two equal vertical slots: at 572 pixels high with a
		// 100-pixel button, (572 - 200) / 3 = 124, leaving a 124-pixel gap below it and another
		// gap up to the button placed above.
		float initY = (Screen.height-heightInit*2)/3.0f;

		
		guiTexture.pixelInset = new Rect (initX,initY, widthInit,heightInit);
	}

	void adaptarTexto(){
		GUIText texto = GameObject.Find ("SalirButton/Text").GetComponent<GUIText>();
		float x = guiTexture.pixelInset.x + guiTexture.pixelInset.width/2;
		float y = guiTexture.pixelInset.y + guiTexture.pixelInset.height/2;
		texto.pixelOffset = new Vector2 (x, y);

		int oldSize = texto.fontSize;
		// Mean of the two axis scales, truncated to an int when applied.
		float scale = ( Screen.height/572.0f + Screen.width / 1024.0f )/ 2;
		
		Debug.Log (scale);
		texto.fontSize = ((int)(oldSize * scale));
	}

	void translateText(){
		
		switch (PlayerData.getLanguage ()) {
		case Variables.english:
			GameObject.Find ("SalirButton/Text").GetComponent<GUIText> ().text = "Exit";
			break;
		case Variables.spanish:
			GameObject.Find ("SalirButton/Text").GetComponent<GUIText> ().text = "Salir";
			break;
		case Variables.italian:
			GameObject.Find ("SalirButton/Text").GetComponent<GUIText> ().text = "Lasciare";
			break;
		}
		
	}

	void touchListeners(){
		if (Input.GetMouseButtonDown(0)) {
			if (guiTexture.HitTest (new Vector3( Input.mousePosition.x,  Input.mousePosition.y, 1))) {
				//volume
				GameObject.Find("Main Camera").GetComponents<AudioSource>()[1].Play();

				guiTexture.texture = Resources.Load("boton_sel") as Texture;
				// The pause flag is cleared before the scene load, because it would otherwise
				// carry over into the next scene.
				PauseMode.enabled = false;

				//comprobamos si el nivel es campaña o supervivencia, y lo cargamos
				if(Application.loadedLevelName.Contains("Survival"))
				Application.LoadLevel("SurvivalMode");
				else Application.LoadLevel("CampaignMode");
			}
		}
	}
}
