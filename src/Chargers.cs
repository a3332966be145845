using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Spare magazine counter, shown as "/N". It scales and pulses like the ammo counter.
/// </summary>
public class Chargers : MonoBehaviour {

	private GUIText gui;

	//Para poder hacer un efecto de escalado, se decide si el texto tiene que aumentar o disminuir.
	//Si no tiene que hacer ninguna de las dos es que está en su estado normal.
	private bool increase = false;
	private bool decrease = false;
    private bool isKatana = false;

	//El tamaño de la fuente debe ser adaptado correctamente con respecto al tamaño de la pantalla
	//asi, la variable fontSizeReference guardara el valor adaptado para la pantalla.
	private int fontSizeReference;

	// Use this for initialization
	void Start () {
		gui = GetComponent<GUIText>();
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
		// Same 1024x572 scaling as Bullets, but with a 15 design-pixel horizontal inset instead of
		// 25.
		fontSizeReference = (int) (gui.fontSize * ((Screen.width / 1024.0f + Screen.height / 572.0f) / 2.0f));
		float sumX = Screen.width - 320 * (Screen.width / 1024.0f) + (gui.pixelOffset.x) * (Screen.width / 1024.0f) -15 * (Screen.width / 1024.0f);
		float sumY = Screen.height - 125 * (Screen.height / 572.0f) + (gui.pixelOffset.y) * (Screen.height / 572.0f) - (fontSizeReference / 2.5f);
		gui.fontSize = fontSizeReference;
		gui.pixelOffset = new Vector2 (sumX, sumY);
	}

	void efectoEscalado() {
		if (increase) {
			if (gui.fontSize < fontSizeReference+6) {
				gui.fontSize+= 2;
			} else {
				increase = false;
				decrease = true;
			}
		}
		
		if (decrease) {
			if(gui.fontSize > fontSizeReference) {
				gui.fontSize-=2;
			} else {
				decrease = false;
			}
		}
	}

    void detectKatana() {
        if (PlayerData.getSelectedWeapon().Equals("KATANA")) {
            isKatana = true;
            // With the katana the text becomes "/-", and all the changing methods are skipped so
            // they never try to parse it.
            gui.text = "/-";
        }
    }

	//Método llamado desde el gameObject Player. Cuando la cantidad de proyectiles agote el cargador, éste se informará
	//a gui Chargers de ello. Así se empieza a decrementar el texto, y en su update se mantendrá e método
	//efectoEscalado() para decrementarlo.
	public void lessCharger() {
        if (!isKatana) {
            increase = true;
            // Substring(1) removes the leading '/', so the text must always keep the "/N" form.
            guiText.text = "/" + (int.Parse(guiText.text.Substring(1)) - 1).ToString();
        }
	}

	//Método llamado desde shootButton. Cuando se pisa una munición la cantidad de munición
	//aumenta y se decide que el número debe ser aumentado.
	public void sumCharger() {
        if (!isKatana) {
            increase = true;
            guiText.text = "/" + (int.Parse(guiText.text.Substring(1)) + 1).ToString();
        }
	}

	public void resetChargers() {
        if (!isKatana) {
            guiText.text = "/0";
        }
	}
}
