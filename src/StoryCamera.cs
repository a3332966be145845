/*
 * Shows the briefing for the mission whose code is in MISION_TO_SHOW, which must be set before
 * this scene loads. Any tap plays a sound, enlarges TouchPlay, passes the code to Loading and
 * loads that scene. The ambient track resumes from ambientTime and fades by 0.005 volume per
 * frame, so it reaches silence from full volume after 200 frames.
 */
using UnityEngine;
using AssemblyCSharp;
using Plugins.Admob;
public class StoryCamera : MonoBehaviour {

	public static int MISION_TO_SHOW = 0;
	
	public static float ambientTime;
	
	GameObject title;
	GameObject description;
	GameObject touchPlay;
	
	AudioSource sAmbient, sMadera;
	
	void Start () {
		FullResolution.apply(camera);
		getObjectReferences();
		putInfo();
		AdmobPlugin.DestroyBanner();
	}
	
	void Update () {
		touchListeners();
		lessVolume();
		// Escape loads the SeleccionArma scene instead of starting the mission.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel ("SeleccionArma");
	    }
	}
	
	void getObjectReferences() {
		AudioSource[] aSources = GetComponents<AudioSource>();
		sAmbient = aSources[0];
		sMadera = aSources[1];
		SoundFactory.manageSoundVolume(sAmbient, "ambient");
		SoundFactory.manageSoundVolume(sMadera, "effect");
		sAmbient.time = ambientTime;
		
		title = GameObject.Find("Title");
		description = GameObject.Find("Description");
		touchPlay = GameObject.Find("TouchPlay");
	}
	
	void putInfo() {
		Mision mision = new Mision(MISION_TO_SHOW);
		title.GetComponent<TextMesh>().text = mision.getTitle();
		description.GetComponent<TextMesh>().text = mision.getContent();
	}
	
	void touchListeners() {
		// Any press anywhere starts the mission; no raycast is made, so the tap does not need to
		// hit TouchPlay.
		if (Input.GetMouseButtonDown(0)){
			sMadera.Play();
			touchPlay.GetComponent<Transform>().localScale = new Vector3(5.9f,5.9f,5.9f);
			Loading.code = MISION_TO_SHOW;
			Application.LoadLevel ("Loading");
		}
	}
	
	void lessVolume() {
		sAmbient.volume-=0.005f;
	}
}
