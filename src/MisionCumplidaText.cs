/*
 * Scales the GUIText font once at Start by the average of width/1024 and height/572; setText then
 * replaces the displayed text.
 */
using UnityEngine;

public class MisionCumplidaText : MonoBehaviour {

	private GUIText text;
	private int fontSize;

	// Use this for initialization
	void Start () {
		text = GetComponent<GUIText>();
		adaptarTexto ();
	}

	void adaptarTexto() {
		fontSize = (int) (text.fontSize * ((Screen.width / 1024.0f + Screen.height / 572.0f) / 2.0f));
		text.fontSize = fontSize;
	}
	
	public void setText(string message) {
		text.text = message;
	}

}
