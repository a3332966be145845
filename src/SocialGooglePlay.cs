/*
 * Shows a rate-the-app popup for Google Play. It grows in and shows its plates in the stored
 * language. Rate opens the store listing, and Later closes the popup after a short pause. Whether
 * the user really went to the store is judged from application focus. Leaving and returning after
 * more than 4 seconds marks the Google Play status in PlayerData; a shorter absence only closes
 * the popup.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class SocialGooglePlay : MonoBehaviour {
	bool escaladoInicial = false;
	float escalador = 0.01f;
	/// <summary>
	/// focusState goes false on the first focus loss and is not set back in this class, so
	/// focusTime keeps the time of that first loss.
	/// </summary>
	bool focusState = true;
	float focusTime;
	bool goingToGooglePlay = false;
	
	void Start () {
		translatePage();
	}
	
	void Update () {
		escalar();
		touchListeners();
	}
	
	void OnApplicationFocus(bool focusStatus) {
		if(!focusStatus && focusState) {
			focusState = focusStatus;
			focusTime=Time.realtimeSinceStartup;
		}
		if(focusStatus && !focusState) {
			// Example: focus lost at 100 s and regained at 106 s after Rate gives 6 > 4, so the
			// status is stored; regained at 103 s, the popup just closes. Without a prior Rate
			// tap, a focus change does nothing.
			if((Time.realtimeSinceStartup-focusTime)>4 && goingToGooglePlay ) {
				PlayerData.setGooglePlayStatus();
				Destroy(gameObject);
			} else if(goingToGooglePlay) {
				Destroy(gameObject);
			}
		}
	}
	
	void translatePage() {
		if(PlayerData.getLanguage()==Variables.english) {
			GameObject.Find("Placa").GetComponent<exSpriteAnimation>().SetFrame("GooglePlayPlaca", 0);
			GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("Rate_En", 0);
			GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("Later_En", 0);
		} else if(PlayerData.getLanguage()==Variables.spanish) {
			GameObject.Find("Placa").GetComponent<exSpriteAnimation>().SetFrame("GooglePlayPlaca", 1);
			GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("Rate_Es", 0);
			GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("Later_Es", 0);
		} else if(PlayerData.getLanguage()==Variables.italian) {
			GameObject.Find("Placa").GetComponent<exSpriteAnimation>().SetFrame("GooglePlayPlaca", 2);
			GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("Rate_It", 0);
			GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("Later_It", 0);
		}
	}
	
	void escalar() {
		// Same grow-in as the other popups: the step grows by 0.01 per frame until the x scale
		// reaches 1, then the flag latches.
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
			if(Physics.Raycast(ray, out hit, 10000)){
				if(hit.collider.name.Equals("BrowserPlaca")) {
					switch(PlayerData.getLanguage()) {
					case Variables.english:
						GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("Later_En", 1);
						break;
					case Variables.spanish:
						GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("Later_Es", 1);
						break;
					case Variables.italian:
						GameObject.Find("BrowserPlaca").GetComponent<exSpriteAnimation>().SetFrame("Later_It", 1);
						break;
					}
					// The coroutine is started by name, so it relies on the method being called
					// destroy. The 0.2 s wait lets the pressed Later frame show before the popup
					// is removed.
					StartCoroutine("destroy");
				} else if(hit.collider.name.Equals("AppPlaca")) {
					switch(PlayerData.getLanguage()) {
					case Variables.english:
						GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("Rate_En", 1);
						break;
					case Variables.spanish:
						GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("Rate_Es", 1);
						break;
					case Variables.italian:
						GameObject.Find("AppPlaca").GetComponent<exSpriteAnimation>().SetFrame("Rate_It", 1);
						break;
					}
					// Set before opening the store so that OnApplicationFocus can tell a store
					// visit from any other focus change.
					goingToGooglePlay=true;
					Application.OpenURL("market://details?id=com.example.app");
				} else {
					// Any other collider hit dismisses the popup at once, without the delay used
					// for Later.
					Destroy(gameObject);
				}
			}
		}
	}
	
	IEnumerator destroy() {
		yield return new WaitForSeconds(.2f);
		Destroy(gameObject);
	}
}
