using UnityEngine;

/// <summary>
/// The normal zombie's component; ControllerMision5.tunearZombies raises its life.
/// </summary>
public class IAZombie : MonoBehaviour {
	public float life = 5;
}
