/*
 * Turns the object toward the point under the mouse, found by a ray of up to 100 units, at no more
 * than 20 degrees per second.
 */
using UnityEngine;

public class MouseLookCH : MonoBehaviour {

  private Vector3 lookTarget;
  private float turnSpeed = 20;

  void Start () {}

  void Update () {
    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
    RaycastHit hit;
    if (Physics.Raycast(ray, out hit, 100.0f)) {
      this.lookTarget = hit.point;
    }
    // On a miss the last target under the mouse is kept.
    Vector3 targetDir = this.lookTarget - transform.position;
    Quaternion targetRotation = Quaternion.LookRotation(targetDir);
    // The step is in degrees; at 60 frames per second it is about 0.33 degrees a frame.
    float step = turnSpeed * Time.deltaTime;
    transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, step);
  }
}
