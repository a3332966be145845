/*
 * Raises this object up to 12 units once the object named "Player" enters its trigger, playing its
 * sound on that first contact only; the sound is muted and movement halts while PauseMode is
 * enabled.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

public class ArcoCorredero : MonoBehaviour {
	
	private AudioSource abrirRejaSound;

	private bool touched;

	private float initialPosY;
	private float actualPosY;

	void Start () {
		abrirRejaSound = GetComponent<AudioSource>(); 
		
		SoundFactory.manageSoundVolume(abrirRejaSound, "effect");


		initialPosY = transform.position.y;
		actualPosY = initialPosY;
	}
	
	void Update () {
		abrirRejaSound.mute = PauseMode.enabled;
		if(!PauseMode.enabled){
			// The step is per frame, not scaled by time: 12 / 0.015 means about 800 unpaused
			// frames to reach the top.
			if(touched && actualPosY < initialPosY + 12){
				actualPosY += 0.015f;
				transform.position = new Vector3(transform.position.x, actualPosY,transform.position.z);
			}
		}
		
	}

	void OnTriggerEnter(Collider collider){
		if(collider.name.Equals("Player")){
			if(!touched){
				touched = true;
				abrirRejaSound.Play();
			}
		}
	}
}
