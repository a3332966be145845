/*
 * Records in lastGround the tag of whatever lies up to 30 units straight below this object. The
 * coroutine runs the raycast during Start, then waits 0.3 seconds and ends.
 */
using UnityEngine;
using System.Collections;

public class WeaponBehaviorCh : MonoBehaviour {

	public Material asphalt;
	public Material[] grass;
	public Material[] rock;
	public Material[] dirtyAsphalt;
	//0-AsphaltState,1-grassState,2-rockState;3-dirtyAsphaltState;
	private int wheelMaterial;
	private int grassState;
	private int rockState;
	private int dirtyAsphaltState;
	private string lastGround = "asphalt";

	void Start () {		
		StartCoroutine("CheckGround");
	}
	
	IEnumerator CheckGround () {
		RaycastHit hit;
		if (Physics.Raycast(transform.position, -Vector3.up, out hit, 30f)) {	
			lastGround = hit.collider.tag;			
		}
		yield return new WaitForSeconds(0.3f);
	}

	private void UpdateMaterial(){
		switch (wheelMaterial) {
		case 0:
			break;
		case 1:
			UpdateGrassState ();
			break;
		case 2:
			break;
		case 3:
			break;
		}
	}

	private void UpdateGrassState(){

	}


}
