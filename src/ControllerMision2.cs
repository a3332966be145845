/*
 * Runs a mission in which only some zombies count. Start marks zombiesSeleccionados random
 * zombie-tagged objects with a ZombieSeleccionado component and an indicator above each, tells
 * ZombiesInLevel that target, trims charger pickups to a weapon-dependent total and shows a
 * briefing. Kills arrive through newSelectedZombieDied. A marked kill counts toward success; any
 * other kill sets a flag that Update turns into a warning and then mission failure. Shots on
 * unmarked zombies are counted and cost stars. Success and failure each hide the HUD, show a
 * banner and load CampaignMode after a delay.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class ControllerMision2 : MonoBehaviour
{
	public GameObject pauseMenu;
	public GameObject ocultador;
	public GameObject misionCumplida;
	public GameObject misionFallida;
	public GameObject indicador;
	public GameObject informador;

	/// <summary>
	/// How many zombies are marked and must be killed; success needs zombiesKilled to equal it
	/// exactly.
	/// </summary>
	public int zombiesSeleccionados  	 = 15;
	public int badShots   		      	 = 0;
	public int zombiesKilled		    	 = 0;
	/// <summary>
	/// Base charger count before the weapon factor. Left at 0, every factor keeps it 0, so all
	/// three groups get 0 and every tagged charger in the scene is destroyed at start.
	/// </summary>
	public int chargers						 = 0;
	/// <summary>
	/// Raised by nuevoTiroZombieNoSeleccionado. Any nonzero value rules out the ratings that need a
	/// clean run.
	/// </summary>
	public int tirosZombiesNoSeleccionados = 0;
	/// <summary>
	/// Set by newSelectedZombieDied and consumed on the next Update by comprobarFalloMision.
	/// </summary>
	public bool notSelectedZombieDied		 = false;
	/// <summary>
	/// Lets only the first ocultarElementos to finish its wait do the work, although a new one
	/// starts every frame once the target is met.
	/// </summary>
	public bool ocultado						 = false;

	// Use this for initialization
	void Start ()
	{
		setSelectedZombies ();
		// Reports the marked count, not the number of zombies in the scene, as the level target.
		GameObject.Find ("ZombiesInLevel").SendMessage ("setNumberZombies", zombiesSeleccionados);
		setChargers ();
		StartCoroutine ("mostrarInformador");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The failure check runs before the success check each frame, whether or not PauseMode is
		// on.
		comprobarFalloMision ();
		comprobarMisionCumplida ();
		if (PauseMode.enabled == false) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				// Plays the camera's second AudioSource, so Main Camera needs at least two, and
				// three for the result sounds.
				GameObject.Find ("Main Camera").GetComponents<AudioSource> () [1].Play ();
				GameObject.Instantiate (pauseMenu, new Vector3 (0, 0, 0), Quaternion.identity);
				PauseMode.enabled = true;
				deshabilitarPlayerScripts ();
			}
		}
	}

	private void deshabilitarPlayerScripts ()
	{
		// Disables the first six MonoBehaviours on Player. When there are fewer, each out-of-range
		// index throws and is logged.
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
		// Scales chargers by the weapon's factor, truncating toward zero; an unlisted weapon
		// leaves it unchanged and KATANA gives 0.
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
		
		// Gives the remainder to group1. With chargers at 10: 10 % 3 = 1, so group1 = 3 + 1 = 4
		// and group2 = group3 = 3.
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
		deleteInvalidChargers (group1, group2, group3);
	}
	
	private void deleteInvalidChargers (int group1, int group2, int group3)
	{
		setGroup1 (group1);
		setGroup2 (group2);
		setGroup3 (group3);
	}
	
	/// <summary>
	/// Keeps the first number chargergroup1 objects in the order returned and destroys the rest;
	/// with number 0 every one goes.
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
	/// Same rule for the chargergroup2 tag.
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
	/// Same rule for the chargergroup3 tag.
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

	private void comprobarFalloMision ()
	{
		if (notSelectedZombieDied) {
			// Clearing the flag before starting the coroutine makes one reported death start one
			// warning sequence, not one per frame.
			notSelectedZombieDied = false;
			StartCoroutine ("muerteZombieNoSeleccionado");
		}
	}

	/// <summary>
	/// After an unmarked zombie dies: a 1 s wait, then the warning with the crosshair hidden. Two
	/// seconds later the warning is removed and muerteJugador runs the usual failure sequence.
	/// </summary>
	private IEnumerator muerteZombieNoSeleccionado ()
	{
		yield return new WaitForSeconds (1f);
		GameObject.Instantiate (informador);
		GameObject.Find ("MisionInformer(Clone)/Text").SendMessage ("setMessage", InformationMessage.setZombieNoSeleccionado());
		GameObject.Find ("Mira").guiTexture.enabled = false;
		StartCoroutine ("ocultarMuerteZombieNoSeleccionado");
	}
	
	private IEnumerator ocultarMuerteZombieNoSeleccionado ()
	{
		yield return new WaitForSeconds (2f);
		Destroy (GameObject.Find ("MisionInformer(Clone)").gameObject);
		// Restores the crosshair without the KATANA check used after the briefing.
		GameObject.Find ("Mira").guiTexture.enabled = true;
		muerteJugador ();
	}

	/// <summary>
	/// Waits 1 s and hides the HUD, then covers the screen and shows the failure banner. A missing
	/// HUD object throws inside the try and leaves the rest of that list active, but the banner
	/// still follows.
	/// </summary>
	private IEnumerator mostrarMisionFallida ()
	{
		yield return new WaitForSeconds (1f);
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
		}
		GameObject.Instantiate (ocultador);
		GameObject.Find ("Main Camera").GetComponents<AudioSource> () [2].Play ();
		GameObject.Instantiate (misionFallida, new Vector3 (0.5f, 0.5f, 3f), new Quaternion (0f, 0f, 0f, 0f));
		// The misionFallida prefab must be named ArmaBloqueada, because its copy is found by the
		// (Clone) name Unity gives it.
		GameObject.Find ("ArmaBloqueada(Clone)/Text").guiText.text = misionFallidaText();
		// Same mission-number parse as on success; STARS is not set on failure.
		CampaignCam.MISION_TO_UNLOCK = int.Parse (Application.loadedLevelName.Split ('n') [1]);
		StartCoroutine ("vuelveAlMenu");
	}

	private string misionCumplidaText ()
	{
		string res = string.Empty;
		int language = PlayerData.getLanguage ();
		// A language other than these three leaves the text empty.
		switch (language) {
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
	
	private IEnumerator vuelveAlMenu ()
	{
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel ("CampaignMode");
	}

	private void comprobarMisionCumplida ()
	{
		if (zombiesKilled == zombiesSeleccionados) {
			StartCoroutine ("ocultarElementos");
		}
	}

	private IEnumerator ocultarElementos ()
	{
		yield return new WaitForSeconds (1f);
		if (!ocultado) {
			ocultado = true;
			GameObject.Instantiate (ocultador);
			// If a HUD object is missing, the exception is logged and finally still shows the
			// banner and schedules the return.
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
				GameObject.Find ("Main Camera").GetComponents<AudioSource> () [2].Play ();
				// The misionCumplida prefab must be named ArmaDesbloqueada, since its copy is
				// found under the (Clone) name.
				GameObject.Find ("ArmaDesbloqueada(Clone)/Text").guiText.text = misionCumplidaText ();
				StartCoroutine ("goToCampaignMode");
			}
		}
	}

	private IEnumerator goToCampaignMode ()
	{
		yield return new WaitForSeconds (1.5f);
		// Text after the first 'n' of the scene name is the mission number: Mision2 splits into
		// Misio and 2.
		int misionNumber = int.Parse (Application.loadedLevelName.Split ('n') [1]);
		CampaignCam.MISION_TO_UNLOCK = misionNumber;
		CampaignCam.STARS = calculateStars ();
		Application.LoadLevel ("CampaignMode");
	}

	private int calculateStars ()
	{
		int val = 0;
		// No shots on unmarked zombies with life at 10 gives 3 stars, and either condition alone
		// gives 2. For example, 2 such shots with life 10 gives 2, and 2 shots with life 4 gives
		// 1.
		if (tirosZombiesNoSeleccionados == 0 && Estats.life == 10) {
			val = 3;
		} else if (tirosZombiesNoSeleccionados == 0) {
			val = 2;
		} else if (Estats.life == 10) {
			val = 2;
		} else {
			val = 1;
		}
		return val;
	}

	private void setSelectedZombies ()
	{
		// Redraws until it hits an unmarked zombie. The scene must therefore hold at least
		// zombiesSeleccionados zombie-tagged objects, or the loop can never finish.
		GameObject[] zombies = GameObject.FindGameObjectsWithTag ("zombie");
		for (int i = 0; i<zombiesSeleccionados; i++) {
			int num = 0;
			do {
				num = Random.Range(0, zombies.Length);
			} while(isSelectedZombie(zombies[num]));

			// The component marks the zombie, and isSelectedZombie reads it on later draws so the
			// same zombie is not picked twice.
			zombies[num].AddComponent<ZombieSeleccionado>();
			zombies[num].GetComponent<ZombieSeleccionado>().selectedZombie = true;

			// The indicator is spawned at a world point, then parented and moved to 1.9 units
			// above the parent's origin in local space, with unit local scale.
			GameObject zombieSelectedControl = GameObject.Instantiate(indicador, new Vector3(0, 1.7f, 0), Quaternion.identity) as GameObject;
			zombieSelectedControl.transform.parent = zombies[num].GetComponentInChildren<Transform>();
			zombieSelectedControl.transform.localPosition = new Vector3(0f, 1.9f, 0f);
			zombieSelectedControl.transform.localScale = new Vector3(1f, 1f, 1f);

		}
	}

	/// <summary>
	/// An unmarked zombie has no ZombieSeleccionado, so reading the field throws; the empty catch
	/// leaves result false.
	/// </summary>
	private bool isSelectedZombie (GameObject zombie)
	{
		bool result = false;
		try{
			result = zombie.GetComponent<ZombieSeleccionado>().selectedZombie;
		}catch(System.Exception){
		}
		return result;
	}

	private IEnumerator mostrarInformador ()
	{
		yield return new WaitForSeconds (1f);
		GameObject.Instantiate (informador);
		GameObject.Find ("MisionInformer(Clone)/Text").SendMessage ("setMessage", InformationMessage.setMision2Informer ());
		GameObject.Find ("Mira").guiTexture.enabled = false;
		StartCoroutine ("eliminarInformador");
	}
	
	private IEnumerator eliminarInformador ()
	{
		yield return new WaitForSeconds (2f);
		Destroy (GameObject.Find ("MisionInformer(Clone)").gameObject);
		// With KATANA selected the crosshair stays hidden after the briefing.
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
		// After 3 s the no-bullets warning appears; mostrarFallida removes it 2 s later and starts
		// mostrarMisionFallida.
		yield return new WaitForSeconds (3f);
		GameObject.Instantiate (informador);
		GameObject.Find ("MisionInformer(Clone)/Text").SendMessage ("setMessage", InformationMessage.setNoBulletsInformer ());
		GameObject.Find ("Mira").guiTexture.enabled = false;
		StartCoroutine ("mostrarFallida");
	}
	
	private IEnumerator mostrarFallida ()
	{
		yield return new WaitForSeconds (2f);
		Destroy (GameObject.Find ("MisionInformer(Clone)").gameObject);
		StartCoroutine ("mostrarMisionFallida");
	}

	/* Interface */
	public void newSelectedZombieDied (bool isSelected)
	{
		// The caller says whether the zombie was marked. A marked kill counts toward the target;
		// an unmarked one only raises the flag that Update reads.
		if (isSelected) {
			zombiesKilled++;
		} else {
			notSelectedZombieDied = true;
		}
	}

	public void muerteJugador ()
	{
		StartCoroutine ("mostrarMisionFallida");
	}

	public void nuevoTiroZombieNoSeleccionado ()
	{
		tirosZombiesNoSeleccionados++;
	}

	public void cargadorEncontrado ()
	{
		// Lowers chargers by one; noMoreBullets tests it for exactly 0.
		chargers--;
	}
}
