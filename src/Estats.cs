/*
 * Holds the player's combat state in static fields that other scripts read and write, and reacts
 * to it each frame. Start reads the chosen weapon name from PlayerData, deactivates the other
 * weapon objects and caches two audio sources, which Update needs. While not paused, Update runs
 * the death sequence once life reaches zero and plays footsteps from accumulated movement. Death
 * hides the weapons and HUD and notifies the Controlador object.
 */
using UnityEngine;
using AssemblyCSharp;

public class Estats : MonoBehaviour {

	public static string WEAPON;
	public static bool isPointing;

	/// <summary>
	/// Static, so the value outlives this object and scene loads; SurvivalCam.Start resets it to
	/// 10.
	/// </summary>
	public static int life = 10;

	public static string ACTUAL="";
	public static string IDLE = "IDLE";
	
	public GameObject ak47;
	public GameObject shotGun;
	public GameObject pistola;
	public GameObject mp5;
	public GameObject sniper;
	public GameObject katana;
	
	/// <summary>
	/// Set by muerte so it runs only once, since life stays at or below zero on later frames.
	/// </summary>
	private bool muerteNotificada=false;

	private AudioSource gritoMuerte;
	private AudioSource andar;
	private Vector3 referencia;
	private Vector3 diferencia;

	void Start () {
		WEAPON=PlayerData.getSelectedWeapon();

		HiddeAnothersWeapons ();

		ACTUAL = IDLE;
		isPointing=false;
		// The first AudioSource becomes the death scream and the second the footstep clip; with
		// fewer than two, indexing throws.
		AudioSource[] sounds = GetComponents<AudioSource> ();
		gritoMuerte = sounds [0];
		andar = sounds [1];

		SoundFactory.manageSoundVolume (gritoMuerte,"effect");
		SoundFactory.manageSoundVolume (andar,"effect");
		referencia = transform.position;
		diferencia = Vector3.zero;

	}
	
	void Update () {
		if(PauseMode.enabled == false){
			if(life<=0 && !muerteNotificada){
				muerte();
			}
			soundWalk();
		}
	}
	
	void muerte(){
		muerteNotificada=true;
		gritoMuerte.Play ();
		ak47.SetActive(false);
		shotGun.SetActive(false);
		pistola.SetActive(false);
		mp5.SetActive(false);
		sniper.SetActive(false);
		katana.SetActive(false);

		muerteSurvival ();
	}

	/// <summary>
	/// Only the object matching WEAPON stays active; any other string, such as "KATANA", takes the
	/// last branch, which keeps katana.
	/// </summary>
	void HiddeAnothersWeapons(){
		if (WEAPON.Equals ("AK47")) {
			shotGun.SetActive(false);
			pistola.SetActive(false);
			mp5.SetActive(false);
			sniper.SetActive(false);
			katana.SetActive(false);
		} else if (WEAPON.Equals ("SHOTGUN")) {
			ak47.SetActive(false);
			pistola.SetActive(false);
			mp5.SetActive(false);
			sniper.SetActive(false);
			katana.SetActive(false);
		} else if (WEAPON.Equals ("PISTOLA")) {
			ak47.SetActive(false);
			shotGun.SetActive(false);
			mp5.SetActive(false);
			sniper.SetActive(false);
			katana.SetActive(false);
		} else if (WEAPON.Equals ("MP5")) {
			ak47.SetActive(false);
			shotGun.SetActive(false);
			pistola.SetActive(false);
			sniper.SetActive(false);
			katana.SetActive(false);
		} else if (WEAPON.Equals ("SNIPER")) {
			ak47.SetActive(false);
			shotGun.SetActive(false);
			pistola.SetActive(false);
			mp5.SetActive(false);
			katana.SetActive(false);
		}else{
			ak47.SetActive(false);
			shotGun.SetActive(false);
			sniper.SetActive(false);
			pistola.SetActive(false);
			mp5.SetActive(false);
		}
	}

	/// <summary>
	/// GameObject.Find returns null for missing or inactive objects, so a failed call throws and
	/// the catch skips the remaining lines, leaving later HUD objects visible.
	/// </summary>
	void muerteSurvival(){
		try{
			GameObject.Find("PlayerInfo").SetActive(false);
			GameObject.Find("PlayerDamage").SetActive(false);
			GameObject.Find("SurvivalInfo").SetActive(false);
			GameObject.Find("ShootButton").SetActive(false);
			GameObject.Find("LeftTouchPad").SetActive(false);
			GameObject.Find("PauseButton").SetActive(false);
			GameObject.Find("Mira").SetActive(false);
			GameObject.Find("PointButton").SetActive(false);
		}catch (System.Exception e) {
			Debug.Log(e.Message);
		}
		// Sent outside the try so the controller learns of the death even when hiding the HUD
		// failed.
		GameObject.Find ("Controlador").SendMessage ("muerteJugador");
	}

	/// <summary>
	/// Accumulates X and Z movement since the last footstep and plays one once it is more than 1 long.
	/// </summary>
	void soundWalk(){
		Vector3 aux = transform.position;
		if (!referencia.Equals (aux)) {
			diferencia.x+=referencia.x-aux.x;
			diferencia.z+=referencia.z-aux.z;
			// Example: moving 0.4 per frame along x sums to 1.2 after three frames, passing 1 and
			// playing a step; moving back and forth cancels out, since offsets are summed with
			// their signs.
			if(diferencia.magnitude>1){
				if(!andar.isPlaying){
					andar.Play ();
				}
				diferencia=Vector3.zero;
			}
		}
		referencia = aux;
	}

	public void SetPointing(bool point){
		isPointing = point;
	}
	
	public void SetEstate(string state){
		ACTUAL = state;
	}

	public void misionCumplida(){
		try{
		GameObject.Find("PlayerInfo").SetActive(false);
		GameObject.Find("PlayerDamage").SetActive(false);
		GameObject.Find("SurvivalInfo").SetActive(false);
		GameObject.Find("ShootButton").SetActive(false);
		GameObject.Find("LeftTouchPad").SetActive(false);
		GameObject.Find("PauseButton").SetActive(false);
		GameObject.Find("Mira").SetActive(false);
		GameObject.Find("PointButton").SetActive(false);
		}catch (System.Exception e) {
			Debug.Log(e.Message);
		}
	}
}
