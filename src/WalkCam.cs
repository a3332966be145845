/*
 * Bobs this object's local position around the rest position recorded in Start, but only while the
 * game is not paused. Each frame, the Estats pointing flag and state pick a bob profile.
 * MoveWeapon then eases toward a raised target for the first startTime seconds of each
 * endTime-long cycle, and back toward rest afterwards.
 */
using UnityEngine;
using AssemblyCSharp;

public class WalkCam : MonoBehaviour {
	/// <summary>
	/// Static, so the last WalkCam to run Start sets the rest position used by all of them.
	/// </summary>
	public static Vector3 startPosition;
	private Vector3 endPosition;
	private float elapsedTime;
	private float diference;
	private float speed;
	private float startTime;
	private float endTime;

	void Start(){
		startPosition = transform.localPosition;
	}
	
	void Update () {

		if (!PauseMode.enabled) {
			if (Estats.isPointing) {
				PointingStats ();
			} else {
				NoPointingStats ();
			}
			MoveWeapon ();
		}
	}
	
	
	/// <summary>
	/// Speed 0 makes the Lerp factor 0, so while pointing the object holds wherever it is.
	/// </summary>
	private void PointingStats(){
		if (Estats.ACTUAL.Equals ("IDLE")) {
			diference=0;
			speed=0;
			endTime=0;
			startTime = 0;
			
		}else if (Estats.ACTUAL.Equals ("WALKING")) {
			diference=0;
			speed=0;
			startTime=0;
			endTime=0;
		}
	}
	
	
	private void NoPointingStats(){
		if (Estats.ACTUAL.Equals ("IDLE")) {			
			// Idle example: a negative diference raises the target 0.02 above rest for 0.4 s of
			// each 1 s cycle, and it rests for the remaining time.
			diference=-0.02f;
			speed=2.0f;
			endTime=1f;
			startTime = 0.4f;
		}else if (Estats.ACTUAL.Equals ("WALKING")) {
			diference=-0.025f;
			speed=2.0f;
			endTime=1f;
			startTime=0.5f;
			
		}
	}
	
	
	private void MoveWeapon(){
		elapsedTime+=Time.deltaTime;
		if(elapsedTime <startTime){
			endPosition =new Vector3(startPosition.x,startPosition.y-diference,startPosition.z);
		}else{
			endPosition=startPosition;
		}
		if(elapsedTime >endTime){
			elapsedTime=0;
		}
		transform.localPosition = Vector3.Lerp(transform.localPosition,endPosition,speed*Time.deltaTime);
	}
}
