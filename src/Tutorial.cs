using UnityEngine;

/// <summary>
/// Empty component.
/// </summary>
public class Tutorial : MonoBehaviour {

}
