/*
 * Component whose setRotation takes a quaternion and changes nothing.
 */
using UnityEngine;

public class CapsuleRotate : MonoBehaviour {

	public void setRotation(Quaternion rot){
	}
}
