/*
 * Drives a Facebook popup. It grows in from a small scale, shows its plate sprites in the stored
 * language, and reacts to a tap in one of two ways. A tap on either link plate switches that plate
 * to its pressed frame, sends the goingFacebook message to the Main Camera object and opens the
 * page in the browser or the app. A tap on any other collider destroys the popup.
 */
using UnityEngine;
using AssemblyCSharp;

public class SocialFacebook : MonoBehaviour {

	/// <summary>
	/// Latches true the first frame the x scale reaches 1, so the grow-in cannot restart
	/// afterwards.
	/// </summary>
	bool escaladoInicial = false;
	float escalador = 0.01f;
	
	void Start () {
		translatePage();
	}
	
	void Update () {
	    escalar();
		touchListeners();
	}
	
	void translatePage() {
		// A language other than the three leaves the plates on their scene frames.
		if(PlayerData.getLanguage()==Variables.english) {
			GameObject.Find("Placa").GetComponent<exSpriteAnimation>().SetFrame("TwitterPlaca", 0);
			GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnApp_En", 0);
			GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnBrowser_En", 0);
		} else if(PlayerData.getLanguage()==Variables.spanish) {
			
			GameObject.Find("Placa").GetComponent<exSpriteAnimation>().SetFrame("TwitterPlaca", 1);
			GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnApp_Es", 0);
			GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnBrowser_Es", 0);
		} else if(PlayerData.getLanguage()==Variables.italian) {
			GameObject.Find("Placa").GetComponent<exSpriteAnimation>().SetFrame("TwitterPlaca", 2);
			GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnApp_It", 0);
			GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnBrowser_It", 0);
		}
	}
	
	void escalar() {
		// The step grows by 0.01 each frame, so the scale rises by 0.01, 0.02, 0.03 and so on.
		// Starting from 0, the x scale reads 0.01, 0.03, 0.06, 0.10 and first passes 1 on the 14th
		// frame, at 1.05. The z scale is forced to 1.
		if(transform.localScale.x < 1 && !escaladoInicial) {
			transform.localScale = new Vector3(transform.localScale.x + escalador, transform.localScale.y + escalador,1);
			escalador+=0.01f;
		} else {
			escaladoInicial=true;
		}
	}
	
	void touchListeners() {
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// A press that hits no collider within 10000 units does nothing, and the popup stays
			// open.
			if(Physics.Raycast(ray, out hit, 10000)){
				if(hit.collider.name.Equals("BrowserPlaca")) {
					// Frame 1 of the language's animation is the pressed look; a language outside
					// the three leaves the plate unchanged but still opens the link.
					switch(PlayerData.getLanguage()) {
					case Variables.english:
						GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnBrowser_En", 1);
						break;
					case Variables.spanish:
						GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnBrowser_Es", 1);
						break;
					case Variables.italian:
						GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnBrowser_It", 1);
						break;
					}
					GameObject.Find("Main Camera").SendMessage("goingFacebook");
					Application.OpenURL("https://www.facebook.com/pages/Example-Game/000000000000000");
				} else if(hit.collider.name.Equals("AppPlaca")) {
					switch(PlayerData.getLanguage()) {
					case Variables.english:
						GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnApp_En", 1);
						break;
					case Variables.spanish:
						GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnApp_Es", 1);
						break;
					case Variables.italian:
						GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("OnApp_It", 1);
						break;
					}
					GameObject.Find("Main Camera").SendMessage("goingFacebook");
					Application.OpenURL("fb://pages/Example-Game/000000000000000");
				} else {
					Destroy(gameObject);
				}
			}
		}
	}
}
