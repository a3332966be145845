using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Centered message text with a localized body.
/// </summary>
public class InformationText : MonoBehaviour {

	private GUIText text;

	// Use this for initialization
	void Start () {
		text = GetComponent<GUIText> ();
		adaptarTexto ();
	}

	void adaptarTexto() {
		// The font scales by the average of the height and width ratios, so at 1024x572 it keeps
		// its base size.
		int fontSize = (int) (text.fontSize * ((Screen.height / 572.0f + Screen.width/1024.0f)/2.0f));
		float x = Screen.width/2;
		float y = Screen.height/2 - text.fontSize/1.5f;
		text.fontSize = fontSize;
		text.pixelOffset = new Vector2(x,y);
	}
	

	/// <summary>
	/// Languages are 0 English, 1 Spanish, 2 Italian. Any other value leaves the text as it is.
	/// </summary>
	public void setMessage(InformationMessage message) {
		switch (PlayerData.getLanguage ()) {
		case Variables.english: guiText.text = message.getEnglish(); break;
		case Variables.spanish: guiText.text = message.getSpanish(); break;
		case Variables.italian: guiText.text = message.getItalian(); break;
		}
	}
}
