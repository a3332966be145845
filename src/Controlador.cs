/*
 * Runs one survival level. At start it sets charger count and zombie limit from the static level
 * code, shows an intro message for three seconds and then reveals the crosshair. Each unpaused
 * frame it checks for a win and opens the pause menu on Escape. Spawners and zombies report
 * through newZombieAdded and newZombieDied. An ammo-polling coroutine and muerteJugador lead to
 * the failure screen, and a win leads to the unlock screen; both reload the survival menu after
 * two seconds, and two flags keep each ending from playing twice.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class Controlador : MonoBehaviour {
	public GameObject pauseMenu;
	/// <summary>
	/// Static, so the value persists across scene loads. It selects charger count, zombie limit,
	/// the unlocked weapon, and the spawner settings read through getSurvivalCode.
	/// </summary>
	public static int survivalCode = 1;

	public int zombiesAdded;
	public int zombiesDied;
	/// <summary>
	/// Written by getLimitZombies at start and on every spawn attempt.
	/// </summary>
	public int zombiesLimit;
	public GameObject misionFallida;
	public GameObject misionCumplida;
	public GameObject informacion;
	public GameObject muerteDifuminada;


	private bool flagMisionCumplida;
	private bool flagMisionFallida;
	private GameObject mira;
	private AudioSource sMisionCumplida;
	private GUIText bullets;
	private GUIText chargers;
	private GUIText zombiesKilled;
	private GUIText zombiesInLevel;


	// Use this for initialization
	void Start () {
		// getReferences must run first because checkBullets reads the GUIText fields it assigns.
		// setNumberZombies must precede the first Update, since with zombiesLimit at 0 and no
		// zombies the win check 0 == 0 == 0 would pass at once. habilitarMira(false) is what
		// assigns mira for the later habilitarMira(true).
		getReferences ();
		setBalas ();
		setNumberZombies ();
		mostrarInformacionInicial ();
		habilitarMira (false);
		StartCoroutine ("checkBullets");
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!PauseMode.enabled) {
			controlDeMisionCumplida ();
		
			// Only checked while unpaused, so repeated Escape presses do not stack extra menus.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				//sonido menu
				GameObject.Find ("Main Camera").GetComponents<AudioSource> () [1].Play ();

				Instantiate (pauseMenu, new Vector3 (0, 0, 0), Quaternion.identity);
				PauseMode.enabled = true;
				deshabilitarPlayerScripts ();
			}
		}
		
	}
	
	private void deshabilitarPlayerScripts(){
		MonoBehaviour[] scripts = GameObject.Find ("Player").GetComponents<MonoBehaviour> ();
		// Touches the first six MonoBehaviours on Player. If there are fewer, the index past the
		// end throws and is logged, and the earlier ones stay disabled.
		for (int i = 0; i < 6; i++) {
			try{
				scripts[i].enabled = false;
			}catch(System.Exception e){
				Debug.Log(e.Message);
			}
		}
	}

	private void getReferences(){
		AudioSource[] aux = GetComponents<AudioSource>();
		sMisionCumplida = aux [0];
		SoundFactory.manageSoundVolume(sMisionCumplida,"effect");

		bullets = GameObject.Find ("Bullets").guiText;
		chargers = GameObject.Find ("Chargers").guiText;
		zombiesKilled = GameObject.Find ("ZombiesKilled").guiText;
		zombiesInLevel = GameObject.Find ("ZombiesInLevel").guiText;
	}

	//Esta corutina sirve para comprobar que NO quedan balas sin haber matado todos los zombies.
	//Debe ejecutarse siempre al final ya que despues de que pasen x segundos los datos no son aptos
	IEnumerator checkBullets(){
		// Polls every half second while ammo remains or the kill text equals the level total.
		// Substring(1) drops the first character, so with ZombiesInLevel showing "/20" and
		// ZombiesKilled "20" it keeps waiting. It exits only when Bullets is "0", Chargers is "/0"
		// and the kills differ from the total.
		while (!bullets.text.Equals ("0") || (!chargers.text.Equals ("/0") || zombiesKilled.text == (zombiesInLevel.text.Substring (1)))) {
		
			yield return new WaitForSeconds (0.5f);
		}




		mostrarMensajeNoBullets ();
	}

	private void mostrarMensajeNoBullets(){

		Instantiate (informacion);

		// The informer is found by its clone name right after Instantiate, so the informacion
		// prefab's name has to match.
		GameObject.Find ("MisionInformer(Clone)/Text").SendMessage ("setMessage", InformationMessage.setNoBulletsInformer ());
		GameObject.Find ("Mira").guiTexture.enabled = false;
		StartCoroutine ("mostrarFallida");
	}

	IEnumerator mostrarFallida(){
		yield return new WaitForSeconds (2);
		Destroy (GameObject.Find ("MisionInformer(Clone)").gameObject);
		StartCoroutine ("mostrarMisionFallida");
	}

	private void habilitarMira(bool habilitar){
		// A true argument restores the crosshair to the origin unless the katana is selected. The
		// else branch both looks up Mira and moves it 10000 units up, which hides it.
		if (habilitar && !PlayerData.getSelectedWeapon().Equals ("KATANA")) {
			mira.transform.position = new Vector3(0,0,0);
		} else {
			mira = GameObject.Find ("Mira");
			mira.transform.position = new Vector3(0, 10000,0);
		}
	}

	private void setBalas(){
		GameObject shootButton = GameObject.Find ("ShootButton");
		switch (survivalCode) {
		case 1:
			// Sends the message a number of times per code: 1, 5 and 6 send nine, 3 sends six, 4
			// sends eight, and any other code sends none.
			for (int i = 0; i < 9; i++) {
				shootButton.SendMessage ("cargadorEncontrado");
			}
			break;
		case 3:
			for (int i = 0; i < 6; i++) {
				shootButton.SendMessage ("cargadorEncontrado");
			}
			break;
		case 4:
			for (int i = 0; i < 8; i++) {
				shootButton.SendMessage ("cargadorEncontrado");
			}
			break;
		case 5:
			for (int i = 0; i < 9; i++) {
				shootButton.SendMessage ("cargadorEncontrado");
			}
			break;
		case 6:
			for (int i = 0; i < 9; i++) {
				shootButton.SendMessage ("cargadorEncontrado");
			}
			break;
		}
	}

	private void setNumberZombies(){
		ZombiesInLevel zInLevel = (ZombiesInLevel)FindObjectOfType(typeof(ZombiesInLevel));
		zInLevel.setNumberZombies (getLimitZombies ());

	}

	IEnumerator mostrarMisionFallida(){
		// Death and running out of ammo can both end the level; the failure is shown once.
		if (flagMisionFallida) yield break;
		flagMisionFallida = true;
		yield return new WaitForSeconds (0);
		Instantiate (muerteDifuminada);
		GameObject.Find ("Main Camera").GetComponents<AudioSource> () [2].Play ();
		Instantiate (misionFallida, new Vector3 (0.5f, 0.5f, 3), new Quaternion(0,0,0,0));
		// The child lookup uses the clone name of the misionFallida instance just created, so it
		// depends on that prefab's name.
		GameObject.Find ("ArmaBloqueada(Clone)/Text").GetComponent<GUIText> ().text = armaBloqueada ();
		GameObject.Find ("Mundo").SetActive (false);
		StartCoroutine ("vuelveAlMenu");
	}

	IEnumerator mostrarMisionCumplida(){
		yield return new WaitForSeconds (0.5f);
		Instantiate (muerteDifuminada);
		//Sonido de mision cumplida
		GameObject.Find ("Player").SendMessage ("misionCumplida");
		unlockWeapon ();
		GameObject.Find ("Main Camera").GetComponents<AudioSource> () [2].Play ();
		Instantiate (misionCumplida, new Vector3 (0.5f, 0.5f, 3), new Quaternion(0,0,0,0));
		GameObject.Find ("ArmaDesbloqueada(Clone)/Text").GetComponent<GUIText> ().text = armaDesbloqueada ();
		StartCoroutine ("vuelveAlMenu");
	}

	IEnumerator vuelveAlMenu(){
		yield return new WaitForSeconds (2f);
		// Reached from both endings, two seconds after the result screen appears.
		Application.LoadLevel ("SurvivalMode");
	}

	private void unlockWeapon(){
		// Unlocks the weapon tied to the level code and marks the next one available; code 6 only
		// unlocks, and other codes change nothing.
		switch (survivalCode) {
		case 1:
			PlayerData.unlockWeapon ("m1911");
			PlayerData.availableWeapon ("katana_av");
			break;
		case 2:
			PlayerData.unlockWeapon ("katana");
			PlayerData.availableWeapon ("ak47_av");
			break;
		case 3:
			PlayerData.unlockWeapon("ak47");
			PlayerData.availableWeapon("mp5_av");
			break;
		case 4:
			PlayerData.unlockWeapon ("mp5");
			PlayerData.availableWeapon ("sniper_av");
			break;
		case 5:
			PlayerData.unlockWeapon ("sniper");
			PlayerData.availableWeapon ("shotgun_av");
			break;
		case 6:
			PlayerData.unlockWeapon("shotgun");
			break;
		}
	}

	private void mostrarInformacionInicial(){
		// The Text child is addressed through infoMI.name, which already carries the "(Clone)"
		// suffix.
		GameObject infoMI = (GameObject)Instantiate (informacion, new Vector3 (0, 0, 0), new Quaternion (0,0,0,0));

		InformationMessage im = new InformationMessage ();
		im.setSurvivalIntialInformer ();

		GameObject.Find (infoMI.name+"/Text").SendMessage ("setMessage", im);

		// The string form of StartCoroutine passes the clone as the single argument; after three
		// seconds it is deactivated and the crosshair shown.
		StartCoroutine ("ocultarInformacionInicial", infoMI);



	}

	IEnumerator ocultarInformacionInicial (Object misionInfo){
		yield return new WaitForSeconds (3);
		((GameObject)misionInfo).SetActive (false);
		habilitarMira (true);
	}

	//Control que actualiza la instancia de la mision cumplida y que comprueba que todos los zombies de la mision han muerto
	private void controlDeMisionCumplida(){
		// A win needs every allowed zombie spawned and killed. On level 3 the limit is 40, so 40
		// added and 40 died starts the success coroutine once, and the flag stops it from
		// restarting.
		if ((zombiesAdded == zombiesLimit) && (zombiesAdded == zombiesDied)) {
			if(!flagMisionCumplida){
				flagMisionCumplida = true;
				StartCoroutine (mostrarMisionCumplida());
			}
		}
	}

	private string armaBloqueada(){
		string s = string.Empty;
		
		switch (PlayerData.getLanguage ()) {
			
		case Variables.english:
			s = "WEAPON LOCKED";
			break;
		case Variables.spanish:
			s = "ARMA BLOQUEADA";
			break;
		case Variables.italian:
			s = "ARMA BLOCCATO";
			break;
		}
		return s;
	}

	private string armaDesbloqueada(){
		string s = string.Empty;
		switch (PlayerData.getLanguage ()) {
			
		case Variables.english:
			s = "WEAPON UNLOCKED";
			break;
		case Variables.spanish:
			s = "ARMA DESBLOQUEADA";
			break;
		case Variables.italian:
			s = "ARMA SBLOCCATA";
			break;
		}
		return s;
	}

	public int getSurvivalCode(){
		return survivalCode;
	}

	/// <summary>
	/// Maps codes 1–6 to 20, 20, 40, 50, 60 and 80 zombies, and any other code to 0. It also stores
	/// the result in zombiesLimit as a side effect.
	/// </summary>
	public int getLimitZombies(){
		int aux = 0;
		switch (survivalCode) {
		case 1:
			aux = 20;
			break;
		case 2:
			aux = 20;
			break;
		case 3:
			aux = 40;
			break;
		case 4:
			aux = 50;
			break;
		case 5:
			aux = 60;
			break;
		case 6:
			aux = 80;
			break;
		}
		
		zombiesLimit = aux;
		return aux;
	}

	public void newZombieAdded(){
		zombiesAdded++;
	}

	public void newZombieDied(){
		Debug.Log ("Zombie muerto");
		zombiesDied++;
	}

	public int getZombiesInLevel(){
		// Zombies currently alive, as spawned minus killed.
		return zombiesAdded - zombiesDied;
	}

	public int getZombiesAdded(){
		return zombiesAdded;
	}

	/// <summary>
	/// Death uses the same once-only failure coroutine as the out-of-ammo path.
	/// </summary>
	public void muerteJugador(){
		StartCoroutine ("mostrarMisionFallida");
	}
}
