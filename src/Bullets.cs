using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Magazine ammo counter. It scales to the screen and pulses its font when the value changes.
/// </summary>
public class Bullets : MonoBehaviour {

	private GUIText text;

	//Para poder hacer un efecto de escalado, se decide si el texto tiene que aumentar o disminuir.
	//Si no tiene que hacer ninguna de las dos es que está en su estado normal.
	private bool increase = false;
	private bool decrease = false;

	//El tamaño de la fuente debe ser adaptado correctamente con respecto al tamaño de la pantalla
	//asi, la variable fontSizeReference guardara el valor adaptado para la pantalla.
	private int fontSizeReference;

    private bool isKatana=false; // Si el personaje elige la katana, este booleano se activa

	// Use this for initialization
	void Start () {
		text = GetComponent<GUIText>();
		adaptarTexto();
        detectKatana();
	}
	
	// Update is called once per frame
	void Update () {
		if (!PauseMode.enabled) {
			efectoEscalado();
		}
	}

	void adaptarTexto() {
		// The design resolution is 1024x572. The font scales by the average of the width and
		// height ratios, so on 2048x1144 a size of 20 becomes 40.
		fontSizeReference = (int) (text.fontSize * ((Screen.width / 1024.0f + Screen.height / 572.0f) / 2.0f));
		// The text is anchored 320 design pixels from the right edge and 125 from the top, and the
		// base offset is scaled too.
		float sumX = Screen.width - 320 * (Screen.width / 1024.0f) + (text.pixelOffset.x) * (Screen.width / 1024.0f) -25 * (Screen.width / 1024.0f);
		float sumY = Screen.height - 125 * (Screen.height / 572.0f) + (text.pixelOffset.y) * (Screen.height / 572.0f) - (fontSizeReference / 2.5f);
		text.fontSize = fontSizeReference;
		text.pixelOffset = new Vector2 (sumX, sumY);
	}

	void efectoEscalado() {
		if (increase) {
			// The pulse grows 2 points per frame to reference+6, then shrinks back to the
			// reference. increase and decrease act as one small state machine: a new pulse
			// ends a shrinking one.
			decrease = false;
			if (text.fontSize < fontSizeReference+6) {
				text.fontSize+= 2;
			} else {
				increase = false;
				decrease = true;
			}
		}

		if (decrease) {
			if(text.fontSize > fontSizeReference) {
				text.fontSize-=2;
			} else {
				decrease = false;
			}
		}
	}

    void detectKatana() {
        if (PlayerData.getSelectedWeapon().Equals("KATANA")) {
            isKatana = true;
            guiText.text="-";
        }
    }

	//Metodo llamado desde el ShootButton. El método informa de que hay que aumentar el 
	//valor de la variable aumentar y que el texto debe ser "30" pues la nueva carga tendra esa capacidad de munición.
	public void newCharger() {
		// The shown text is reset to the full magazine for each weapon. An unknown weapon keeps
		// its old text but still pulses.
		increase = true;
		if (PlayerData.getSelectedWeapon().Equals("AK47")) {
			guiText.text="30";
		} else if (PlayerData.getSelectedWeapon().Equals("SHOTGUN")) {
			guiText.text="10";
		}  else if (PlayerData.getSelectedWeapon().Equals("PISTOLA")) {
			guiText.text="15";
		} else if (PlayerData.getSelectedWeapon().Equals("MP5")) {
			guiText.text="50";
		} else if (PlayerData.getSelectedWeapon().Equals("SNIPER")) {
			guiText.text="10";
		}
	}

	public void lessBullet() {
        if (!isKatana) {
            increase = true;
            // The displayed text is the only place the count is stored, so it must always parse as
            // an integer.
            text.text=(int.Parse(guiText.text)-1).ToString();
        }
	}
}
