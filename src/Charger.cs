/*
 * Plays a pickup sound when the object named Player enters this trigger, then notifies ShootButton
 * and Controlador. It destroys itself 0.2 s later rather than at once, so its AudioSource stays
 * alive briefly after Play.
 */
using UnityEngine;
using AssemblyCSharp;

public class Charger : MonoBehaviour {

	private AudioSource pickUpAudio;

	// Use this for initialization
	void Start () {
		pickUpAudio = GetComponent<AudioSource>();
		SoundFactory.manageSoundVolume (pickUpAudio, "effect");
	}

	void OnTriggerEnter (Collider collider) {
		if (collider.name.Equals ("Player")) {
			pickUpAudio.Play();
			GameObject.Find("ShootButton").SendMessage("cargadorEncontrado");
			GameObject.Find("Controlador").SendMessage ("quitarInformer");
			GameObject.Find("Controlador").SendMessage("cargadorEncontrado");
			Destroy (gameObject,0.2f);
		}
	}
}
