/*
 * Resume button on the pause menu. At start it scales its texture from a 1024x572 reference
 * layout, centers and resizes its label, and sets the label text by language. A click on the
 * texture plays a sound and swaps in the pressed image. After 0.2 seconds it deactivates the pause
 * menu clone, clears the pause flag and re-enables the first six player scripts.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class Continuar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		adaptarTextura ();
		adaptarTexto ();

		translateTexto ();
	}
	
	// Update is called once per frame
	void Update () {
		touchListener ();
	}

	void adaptarTextura(){
		float widthInit = guiTexture.pixelInset.width*(Screen.width/1024.0f);
		float heightInit = guiTexture.pixelInset.height*(Screen.height/572.0f);

		// The button is centered within the left 652 reference pixels and placed in the upper
		// third of the screen: at 1024x572 with a 200x100 inset, x = (652 - 200) / 2 = 226 and y =
		// 572 - (572 - 200) / 3 - 100 = 348, leaving equal 124-pixel gaps above and below the
		// button pair.
		float initX = (652*(Screen.width/1024.0f)-widthInit)/2.0f;
		float initY = Screen.height-(Screen.height-heightInit*2)/3.0f-heightInit;

		guiTexture.pixelInset = new Rect (initX,initY,widthInit,heightInit);

	}

	void adaptarTexto(){
		
		GUIText texto = GameObject.Find ("ContinuarButton/Text").GetComponent<GUIText> ();
		// Moves the label to the middle of the already rescaled texture, so adaptarTextura must
		// run before this.
		float x = guiTexture.pixelInset.x + guiTexture.pixelInset.width/2;
		float y = guiTexture.pixelInset.y + guiTexture.pixelInset.height/2;
		texto.pixelOffset = new Vector2 (x, y);

		int oldSize = texto.fontSize;
		// The font scale is the mean of the two axis scales, truncated to an int: at 1280x720,
		// (1.2587 + 1.25) / 2 ≈ 1.254, so size 20 becomes 25.
		float scale = ( Screen.height/572.0f + Screen.width / 1024.0f )/ 2;
		
		Debug.Log (scale);
		texto.fontSize = ((int)(oldSize * scale));
	}

	void translateTexto(){
		
		switch (PlayerData.getLanguage ()) {
		case Variables.english:
			GameObject.Find ("ContinuarButton/Text").GetComponent<GUIText> ().text = "Continue";
			break;
		case Variables.spanish:
			GameObject.Find ("ContinuarButton/Text").GetComponent<GUIText> ().text = "Continuar";
			break;
		case Variables.italian:
			GameObject.Find ("ContinuarButton/Text").GetComponent<GUIText> ().text = "Continuare";
			break;
		}

	}

	void touchListener(){




		if (Input.GetMouseButtonDown(0)) {
			if (guiTexture.HitTest (new Vector3( Input.mousePosition.x,  Input.mousePosition.y, 1))) {
				GameObject.Find("Main Camera").GetComponents<AudioSource>()[1].Play();
				guiTexture.texture = Resources.Load("boton_sel") as Texture;
				StartCoroutine("hidePauseMode");

			}
		}
	}

	IEnumerator hidePauseMode(){

		// The delay keeps the pressed image visible before the menu disappears.
		yield return new WaitForSeconds(0.2f);

		// GameObject.Find only returns active objects, so this relies on the menu clone still
		// being active.
		GameObject.Find ("MenuPause(Clone)").SetActive (false);
		PauseMode.enabled = false;
		habilitarPlayerScripts ();
	}

	private void habilitarPlayerScripts(){
		MonoBehaviour[] scripts = GameObject.Find ("Player").GetComponents<MonoBehaviour> ();
		// Any index past the end of the Player's component array throws, and the exception is
		// caught and logged so that the remaining iterations still run.
		for (int i = 0; i < 6; i++) {
			try{
				scripts[i].enabled = true;
			}catch(System.Exception e){
				Debug.Log(e.Message + ". En campaign mode tiene que petar aquí en el indice 6");
			}
		}
	}
}
