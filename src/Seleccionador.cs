using UnityEngine;

/// <summary>
/// Keeps the selection circle facing a fixed direction regardless of its parent's rotation.
/// </summary>
public class Seleccionador : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	//Hacer que el circulo mire siempre la perspectiva pura de la camara
	void Update(){

		//Sentido de giro del circulo
		Quaternion sentido = Quaternion.LookRotation(Vector3.up,Vector3.forward);	
		//Giro del circulo
		transform.rotation = sentido;

	}
}
