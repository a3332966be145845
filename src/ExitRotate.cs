/*
 * Each frame adds 0.01 to the y component of the local rotation quaternion and logs it. Once the
 * world rotation's y exceeds 0.9, it sets that component back to 0.
 */
using UnityEngine;

public class ExitRotate : MonoBehaviour {

    void Start() {
    
    }
    void Update() {
        transform.localRotation = new Quaternion(transform.localRotation.x,
          transform.localRotation.y + 0.01f, transform.localRotation.z, transform.localRotation.w);

         Debug.Log(transform.localRotation.y);
        if (transform.rotation.y > 0.9f) {
            Debug.Log("It's bigger than 160");
            transform.localRotation = new Quaternion(transform.localRotation.x,
                                       0, transform.localRotation.z, transform.localRotation.w);
        }
	}
}
