/*
 * Runs one kill-count mission. At start it tells the ZombiesInLevel object the target, trims the
 * charger pickups placed in the scene to a weapon-dependent total, and shows a briefing for two
 * seconds. Each frame it checks whether zombiesKilled has reached zombiesInLevel and listens for
 * Escape to open the pause menu. Other objects report kills, headshots, pickups and the player's
 * death through the public methods at the end. Success hides the HUD, shows a banner and then
 * loads CampaignMode with the mission number and a star rating. Failure shows its own banner and
 * also returns to CampaignMode.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class ControllerMision1 : MonoBehaviour
{

	public GameObject pauseMenu;
	public GameObject ocultador;
	public GameObject misionCumplida;
	public GameObject misionFallida;
	public GameObject informador;

	/// <summary>
	/// Kill target. Success needs zombiesKilled to equal it exactly, and a three-star rating also
	/// needs headShots to equal it.
	/// </summary>
	public int zombiesInLevel = 1;
	public int headShots 	  = 0;
	public int zombiesKilled		= 0;
	public int zombiesHabilitados   = 0;
	/// <summary>
	/// Base charger count before the weapon factor. After Start it is the number kept in the scene;
	/// cargadorEncontrado lowers it by one per call, and noMoreBullets acts only when it is 0.
	/// </summary>
	public int chargers				= 14;

	/// <summary>
	/// comprobarMisionCumplida starts a new ocultarElementos every frame while the kill count
	/// matches, so this flag lets only the first one to finish its wait do the work.
	/// </summary>
	private bool ocultado			= false;
	private bool fallida			= false;
	/// <summary>
	/// Time of the last counted headshot, used by notificateHeadShot for its one-second window.
	/// </summary>
	private float lastHeadShot  	= 0;

	// Use this for initialization
	void Start ()
	{
		GameObject.Find ("ZombiesInLevel").SendMessage ("setNumberZombies", zombiesInLevel);
		setChargers ();
		StartCoroutine ("mostrarInformador");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Runs before the pause check, so the success check continues every frame whether or not
		// PauseMode is on.
		comprobarMisionCumplida ();
		if (PauseMode.enabled == false) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				// Plays the second AudioSource on Main Camera, so the camera needs at least two;
				// the result sounds use a third.
				GameObject.Find ("Main Camera").GetComponents<AudioSource> () [1].Play ();
				GameObject.Instantiate (pauseMenu, new Vector3 (0, 0, 0), Quaternion.identity);
				// Setting the flag at once keeps later Escape presses from opening more pause
				// menus.
				PauseMode.enabled = true;
				deshabilitarPlayerScripts ();
			}
		}
	}

	private void deshabilitarPlayerScripts ()
	{
		// Disables the first six MonoBehaviours on Player in component order. If there are fewer,
		// the out-of-range index throws, is logged, and the loop carries on.
		MonoBehaviour[] scripts = GameObject.Find ("Player").GetComponents<MonoBehaviour> ();
		for(int i=0;i<6;i++)
		{
			try
			{
				scripts[i].enabled = false;
			}
			catch(System.Exception e)
			{
				Debug.Log(e.Message);
			}
		}
	}

	private void setNumberChargers()
	{
		// Scales chargers by the weapon's factor, truncating toward zero. A weapon not listed
		// leaves the count unchanged, and KATANA sets it to 0.
		switch( PlayerData.getSelectedWeapon() )
		{
		case "AK47":
			chargers = (int)(chargers * Mision.pAk47);
			break;
		case "MP5":
			chargers = (int)(chargers * Mision.pMp5);
			break;
		case "SNIPER":
			chargers = (int)(chargers * Mision.pSniper);
			break;
		case "SHOTGUN":
			chargers = (int)(chargers * Mision.pShotgun);
			break;
		case "KATANA":
			chargers = 0;
			break;
		}
	}

	private void setChargers ()
	{
		setNumberChargers ();
		int group1 = 0;
		int group2 = 0;
		int group3 = 0;

		// Splits the total into three groups and gives the remainder to group1. With chargers at
		// 14: 14 % 3 = 2, so group1 = 4 + 2 = 6 and group2 = group3 = 4, summing to 14.
		if (chargers % 3 == 0) {
			group1 = chargers / 3;
			group2 = chargers / 3;
			group3 = chargers / 3;
		} else if (chargers % 3 == 1) {
			group1 = chargers / 3 + 1;
			group2 = chargers / 3;
			group3 = chargers / 3;
		} else if (chargers % 3 == 2) {
			group1 = chargers / 3 + 2;
			group2 = chargers / 3;
			group3 = chargers / 3;
		}
		Debug.Log ("Group1: " + group1 + "| Group2: " + group2 + "| Group3: " + group3);
		deleteInvalidChargers (group1, group2, group3);
	}

	private void deleteInvalidChargers (int group1, int group2, int group3)
	{
		setGroup1 (group1);
		setGroup2 (group2);
		setGroup3 (group3);
	}

	/// <summary>
	/// Keeps the first number objects tagged chargergroup1, in the order FindGameObjectsWithTag
	/// returns them, and destroys the rest. With number 0 all are removed; if number is at least
	/// the count, none are.
	/// </summary>
	private void setGroup1 (int number)
	{
		GameObject[] chargerGroup = GameObject.FindGameObjectsWithTag ("chargergroup1");
		for(int i=0;i<chargerGroup.Length;i++)
		{
			if( (i + 1) > number )
			{
				Destroy(chargerGroup[i].gameObject);
			}
		}
	}

	/// <summary>
	/// Same keep-first-number rule for the chargergroup2 tag.
	/// </summary>
	private void setGroup2 (int number)
	{
		GameObject[] chargerGroup = GameObject.FindGameObjectsWithTag ("chargergroup2");
		for(int i=0;i<chargerGroup.Length;i++)
		{
			if( (i + 1) > number )
			{
				Destroy(chargerGroup[i].gameObject);
			}
		}
	}

	/// <summary>
	/// Same keep-first-number rule for the chargergroup3 tag.
	/// </summary>
	private void setGroup3 (int number)
	{
		GameObject[] chargerGroup = GameObject.FindGameObjectsWithTag ("chargergroup3");
		for(int i=0;i<chargerGroup.Length;i++)
		{
			if( (i + 1) > number )
			{
				Destroy(chargerGroup[i].gameObject);
			}
		}
	}

	private void comprobarMisionCumplida ()
	{
		if (zombiesKilled == zombiesInLevel) {
			StartCoroutine ("ocultarElementos");
		}
	}

	private IEnumerator ocultarElementos ()
	{
		yield return new WaitForSeconds (1f);
		if (!ocultado) {
			ocultado = true;
			GameObject.Instantiate (ocultador);
			// A missing HUD object makes Find return null and SetActive throw. The catch logs it
			// and the remaining objects in the list stay active, but finally still shows the
			// success banner.
			try {
				GameObject.Find ("LeftTouchPad").SetActive (false);
				GameObject.Find ("PauseButton").SetActive (false);
				GameObject.Find ("PlayerDamage").SetActive (false);
				GameObject.Find ("PlayerInfo").SetActive (false);
				GameObject.Find ("RightTouchPad").SetActive (false);
				GameObject.Find ("ShootButton").SetActive (false);
				GameObject.Find ("SurvivalInfo").SetActive (false);
				GameObject.Find ("Mira").SetActive (false);
				GameObject.Find ("PointButton").SetActive (false);
			} catch (System.Exception e) {
				Debug.Log (e.Message);
			} finally {
				GameObject.Instantiate (misionCumplida);
				// Unity names the instantiated copy with a (Clone) suffix, so the misionCumplida
				// prefab must be named ArmaDesbloqueada and have a Text child.
				GameObject.Find ("ArmaDesbloqueada(Clone)/Text").guiText.text = misionCumplidaText ();
				GameObject.Find ("Main Camera").GetComponents<AudioSource> () [2].Play ();
				StartCoroutine ("goToCampaignMode");
			}
		}
	}

	private IEnumerator goToCampaignMode ()
	{
		yield return new WaitForSeconds (1.5f);
		// The mission number is the text after the first 'n' of the scene name: Mision3 splits
		// into Misio and 3, giving 3. A name of another shape makes the index or the parse fail.
		int misionNumber = int.Parse (Application.loadedLevelName.Split ('n') [1]);
		CampaignCam.MISION_TO_UNLOCK = misionNumber;
		CampaignCam.STARS = calculateStars ();
		Application.LoadLevel ("CampaignMode");
	}

	private int calculateStars ()
	{
		int val = 0;
		// All headshots with life at 10 gives 3 stars, either one alone gives 2, and neither gives
		// 1. For example, 5 headshots of 5 zombies with life 7 gives 2.
		if (headShots == zombiesInLevel && Estats.life == 10) {
			val = 3;
		} else if (headShots == zombiesInLevel) {
			val = 2;
		} else if (Estats.life == 10) {
			val = 2;
		} else {
			val = 1;
		}
		return val;
	}

	private IEnumerator mostrarMisionFallida ()
	{
		// Death and running out of ammo can both end the mission; the failure is shown once.
		if (fallida)
			yield break;
		fallida = true;
		GameObject.Instantiate (ocultador);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("Main Camera").GetComponents<AudioSource> () [2].Play ();
		GameObject.Instantiate (misionFallida, new Vector3 (0.5f, 0.5f, 3f), new Quaternion (0f, 0f, 0f, 0f));
		GameObject.Find ("ArmaBloqueada(Clone)/Text").guiText.text = misionFallidaText ();
		GameObject.Find ("Mundo").SetActive (false);
		// Records the mission number as on success, but leaves STARS untouched.
		CampaignCam.MISION_TO_UNLOCK = int.Parse (Application.loadedLevelName.Split ('n') [1]);
		StartCoroutine ("vuelveAlMenu");
	}

	private IEnumerator vuelveAlMenu ()
	{
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("CampaignMode");
	}

	private string misionCumplidaText ()
	{
		string res = string.Empty;
		int language = PlayerData.getLanguage ();
		switch (language) {
		// A language other than these three leaves the text empty.
		case Variables.english:
			res = "FULFILLED MISION";
			break;
		case Variables.spanish:
			res = "MISIÓN CUMPLIDA";
			break;
		case Variables.italian:
			res = "MISSIONE COMPIUTA";
			break;
		}
		return res;
	}

	private string misionFallidaText ()
	{
		string res = string.Empty;
		int language = PlayerData.getLanguage ();
		switch (language) {
		case Variables.english:
			res = "FAILED MISION";
			break;
		case Variables.spanish:
			res = "MISIÓN FALLIDA";
			break;
		case Variables.italian:
			res = "MISSIONE GUASTATA";
			break;
		}
		return res;
	}
	
	private IEnumerator mostrarInformador ()
	{
 		yield return new WaitForSeconds (1f);
		GameObject.Instantiate (informador);
		GameObject.Find ("MisionInformer(Clone)/Text").SendMessage ("setMessage", InformationMessage.setMision1Informer ());
		// Hides the crosshair while the briefing is up; eliminarInformador brings it back unless
		// KATANA is selected.
		GameObject.Find ("Mira").guiTexture.enabled = false;
		StartCoroutine ("eliminarInformador");
	}

	private IEnumerator eliminarInformador ()
	{
		yield return new WaitForSeconds (2f);
		Destroy (GameObject.Find ("MisionInformer(Clone)").gameObject);
		if (!PlayerData.getSelectedWeapon ().Equals ("KATANA")) {
			GameObject.Find ("Mira").guiTexture.enabled = true;
		}
	}

	private void noMoreBullets ()
	{
		// Starts the no-bullets sequence only when chargers is exactly 0.
		if (chargers == 0) {
			StartCoroutine ("mostrarMensajeNoBullets");
		}
	}

	private IEnumerator mostrarMensajeNoBullets ()
	{
		yield return new WaitForSeconds (3f);
		// A death in the meantime has already shown the failure.
		if (fallida)
			yield break;
		GameObject.Instantiate (informador);
		GameObject.Find ("MisionInformer(Clone)/Text").SendMessage ("setMessage", InformationMessage.setNoBulletsInformer ());
		GameObject.Find ("Mira").guiTexture.enabled = false;
		// mostrarFallida removes this message after 2 s and then starts mostrarMisionFallida.
		StartCoroutine ("mostrarFallida");
	}

	private IEnumerator mostrarFallida ()
	{
		yield return new WaitForSeconds (2f);
		Destroy (GameObject.Find ("MisionInformer(Clone)").gameObject);
		StartCoroutine ("mostrarMisionFallida");
	}

	/* Interface */
	public void newZombieDied ()
	{
		zombiesKilled++;
	}

	public void zombieDeshabilitado ()
	{
		zombiesHabilitados--;
	}

	public void zombieHabilitado ()
	{
		zombiesHabilitados++;
	}

	public void notificateHeadShot ()
	{
		// Counts a headshot only when more than one second has passed since the last counted one.
		// If one was counted at 5.0, a report at 5.6 is ignored and one at 6.2 is counted.
		if ((lastHeadShot - Time.time) < -1f) {
			lastHeadShot = Time.time;
			headShots++;
		}
	}

	public void muerteJugador ()
	{
		StartCoroutine ("mostrarMisionFallida");
	}

	public void cargadorEncontrado ()
	{
		chargers--;
	}
}
