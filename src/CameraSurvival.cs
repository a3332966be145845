/*
 * Takes the object's first three AudioSources by component order, sets the first to ambient volume
 * and the other two to effect volume, removes the ad banner, then mutes the ambient sound on every
 * frame the game is paused.
 */
using UnityEngine;
using AssemblyCSharp;

public class CameraSurvival : MonoBehaviour {
	
	private AudioSource sAmbient , sChapa, sMadera;

	// Use this for initialization
	void Start () {
		AudioSource[] aux = gameObject.GetComponents<AudioSource>();
		sAmbient = aux [0];
		sChapa = aux [1];
		sMadera = aux [2];
		SoundFactory.manageSoundVolume(sAmbient,"ambient");
		SoundFactory.manageSoundVolume(sChapa,"effect");
		SoundFactory.manageSoundVolume(sMadera,"effect");
		
		Plugins.Admob.AdmobPlugin.DestroyBanner();
	}

	// Update is called once per frame
	void Update () {
		
		sAmbient.mute = PauseMode.enabled;
	}
}
