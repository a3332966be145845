/*
 * Resumes the ambient track and scales the text to the screen. After 0.3 seconds it hands the
 * track position to SeleccionArma and loads that scene.
 */
using UnityEngine;
using System.Collections;

public class LoadingWait : MonoBehaviour {

	private GUIText gui;
	private AudioSource ambient;
	public static float ambientTime=0;

	// Use this for initialization
	void Start () {
		gui = GameObject.Find("GUI Text").guiText;
		ambient = GetComponent<AudioSource> ();
		ambient.time = ambientTime; 
		adaptarTexto ();
		
		StartCoroutine("loadLevel");
	}
	
	void adaptarTexto()
	{
		// Averages the width and height ratios to 1024x572; a 2048x1144 screen gives 2, doubling
		// the font size.
		gui.fontSize = (int)(gui.fontSize*((Screen.width/1024.0f)+(Screen.height/572.0f))/2.0f);
	}
	
	IEnumerator loadLevel()
	{
		yield return new WaitForSeconds(0.3f);
		SeleccionArma.ambientTime = ambient.time;
		Application.LoadLevel ("SeleccionArma");
	}
}
