/*
 * When the object named Player enters this trigger, Controlador receives llegadaAPuerta.
 */
using UnityEngine;

public class Final_Mision : MonoBehaviour {

	void OnTriggerEnter(Collider collider) {
		if (collider.name.Equals ("Player")) {
			GameObject.Find ("Controlador").SendMessage ("llegadaAPuerta");
		} 
	}

}
