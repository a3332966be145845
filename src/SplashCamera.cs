/*
 * Splash screen. It plays a sound and moves the Title object 20 units in z each frame until it
 * reaches z 916.6. It then prepares missions once and, after one second, loads either the language
 * menu or the main menu when a language is already stored.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class SplashCamera : MonoBehaviour {
		
	Transform transformTitle;
	
	
	float LIMIT_Z = 916.6f;
	
	bool lngChecked=false;
	
	void Start () {
		SoundFactory.manageSoundVolume(GetComponent<AudioSource>(), "effect");
		GetComponent<AudioSource>().Play();
		transformTitle = GameObject.Find("Title").GetComponent<Transform>();
	}
	
	void Update () {
		if(transformTitle.position.z < LIMIT_Z) {
			transformTitle.position = new Vector3(transformTitle.position.x, 
				transformTitle.position.y, 
				transformTitle.position.z + 20); 
		} else {
			// lngChecked makes the mission setup and the scene check run once, rather than on
			// every frame the title sits at the limit.
			if(!lngChecked) {
				lngChecked=true;
				AssemblyCSharp.Mision.initMisionsIfNeeded();
				StartCoroutine("checkLanguageSettings");
			}	
	    }	
	}
	
	IEnumerator checkLanguageSettings() {
		yield return new WaitForSeconds(1);
		if(PlayerData.isLanguageSelected()) {
			Application.LoadLevel("MainMenu");
		
		} else {
			Application.LoadLevel("LanguageMenu");
		}
	}
}
