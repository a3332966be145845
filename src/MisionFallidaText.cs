/*
 * At Start, multiplies the font size by the mean of the width and height scale factors; setText
 * later swaps in the message shown.
 */
using UnityEngine;

public class MisionFallidaText : MonoBehaviour {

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
