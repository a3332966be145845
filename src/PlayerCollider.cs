/*
 * Holds a shared static grounding flag that starts true; the methods do nothing.
 */
using UnityEngine;

public class PlayerCollider : MonoBehaviour {

  public static bool isGrounding = true;

  void Start () {}

  void Update () {}

  void OnControllerColliderHit (ControllerColliderHit hit) {}

}
