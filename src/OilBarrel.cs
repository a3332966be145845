using UnityEngine;
using System.Collections;

/// <summary>
/// Explosive barrel. When hit, it explodes after 0.3 s and sets nearby zombies on fire.
/// </summary>
public class OilBarrel : MonoBehaviour {

	public GameObject explosion;
	public GameObject llama;
	

	private bool alcanzado=false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The first hit starts the explosion; this component then stops, so later hits start no other.
		if (alcanzado) {
			alcanzado=false;
			StartCoroutine("petada");
			enabled=false;
		}
	}

	private IEnumerator petada() {
		yield return new WaitForSeconds (0.3f);
		// Scaling to zero hides the barrel while the explosion and its sound play, before it is
		// destroyed 2 s later.
		transform.localScale = Vector3.zero;
		Instantiate (explosion, transform.position, Quaternion.identity); 
		//Añadido el daño por área
		Collider[] hitColliders = Physics.OverlapSphere(transform.position,5);
		for (int i = 0; i < hitColliders.Length; i++) {
			// Targets are picked by name: every collider within 5 units whose name contains
			// "Zombie" gets a flame child and the llamaradaEnTuCara message.
			if ((hitColliders[i].name).Contains("Zombie")) {
					GameObject llamarada = Instantiate(llama) as GameObject;
					llamarada.transform.parent = hitColliders[i].transform;
					llamarada.transform.localPosition = Vector3.zero;
				hitColliders[i].SendMessage("llamaradaEnTuCara");
			}
		}

		GameObject.Find ("Main Camera").GetComponents<AudioSource> () [3].Play ();

		StartCoroutine ("autoDestroy");
	}

	private IEnumerator autoDestroy() {
		yield return new WaitForSeconds (2);
		Destroy (this.gameObject);
	}

	public void tocado() {
		Debug.Log ("Tocado");
		alcanzado = true;
	}
}
