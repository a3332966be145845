using UnityEngine;

/// <summary>
/// Grows "contenedor" towards unit scale with an increasing step each frame.
/// </summary>
public class Prueba : MonoBehaviour {

	// Use this for initialization
	private Transform contenedor;
	private float escalador=0.001f;
	void Start () {
		contenedor = GameObject.Find ("contenedor").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(contenedor.localScale.x<1)
		{
			// The step grows by 0.001 each frame, so the scale rises as 0.001, 0.003, 0.006 and so
			// on. It can overshoot 1 on the last step, and z is never changed.
			contenedor.localScale = new Vector3(contenedor.localScale.x+escalador,contenedor.localScale.y+escalador,contenedor.localScale.z);
			escalador +=0.001f;
		}
	}
}
