/*
 * Runs an untimed mission level. On start it sets the player's life to 2, trims the ammo pickups
 * by weapon, and shows a mission banner, and Escape opens the pause menu. llegadaAPuerta starts
 * the success sequence and muerteJugador starts the failure sequence, each after a delay. Both
 * paths record the mission number for the campaign scene and then load it. Only the ocultado flag
 * is kept, and it only stops the success sequence from repeating.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
public class ControllerMision4 : MonoBehaviour {
	
	public GameObject pauseMenu;
	public GameObject ocultador;
	public GameObject misionCumplida;
	public GameObject misionFallida;
	public GameObject informador;
	/// <summary>
	/// Set by the first success run, so a repeated door trigger does nothing.
	/// </summary>
	private bool ocultado=false;
	/// <summary>
	/// Base pickup count before weapon scaling; since the field is public, a value set in the
	/// Inspector replaces this 9.
	/// </summary>
	public int chargers=9;

	void Start () {
		// Life is fixed at 2 for this mission, and PlayerInfo is told to redraw it; PlayerInfo
		// must exist at Start, or Find returns null and SendMessage throws.
		Estats.life = 2;
		GameObject.Find ("PlayerInfo").SendMessage ("actualizaVida");
		setChargers ();
		StartCoroutine ("mostrarInformador");
	}
	
	// Update is called once per frame
	void Update () {
		if (!AssemblyCSharp.PauseMode.enabled && Input.GetKeyDown (KeyCode.Escape)) {	
			GameObject.Find("Main Camera").GetComponents<AudioSource>()[1].Play();
			Object.Instantiate(pauseMenu,new Vector3(0,0,0),Quaternion.identity);
			AssemblyCSharp.PauseMode.enabled=true;
			deshabilitarPlayerScripts();
				}
		}

	void deshabilitarPlayerScripts(){
		MonoBehaviour[] components=GameObject.Find("Player").GetComponents<MonoBehaviour>();
		// Disables the first six MonoBehaviours on Player; when there are fewer, each missing
		// index throws and is only logged.
		for (int i=0;i<6;i++) {
						try {
								components [i].enabled = false;
						} catch (System.Exception e) {
								Debug.Log (e.Message);
						}
				}
	}

	IEnumerator mostrarInformador(){		
		yield return new WaitForSeconds(1.0f);
		Object.Instantiate (informador);
		// The banner's Text child is found under the "(Clone)" name that Instantiate gives the
		// copy.
		GameObject.Find ("MisionInformer(Clone)/Text").SendMessage("setMessage",AssemblyCSharp.InformationMessage.setMision4Informer());
		GameObject.Find ("Mira").guiTexture.enabled = false;
		StartCoroutine ("eliminarInformador");
	}
	
	IEnumerator eliminarInformador(){		
		yield return new WaitForSeconds (2.0f);
		Object.Destroy (GameObject.Find ("MisionInformer(Clone)").gameObject);
		if(!PlayerData.getSelectedWeapon().Equals("KATANA")){
			GameObject.Find ("Mira").guiTexture.enabled = true;		
		}
	}

	/// <summary>
	/// Multiplies chargers by the weapon's factor and truncates it, so 9 with the katana becomes 0;
	/// an unlisted weapon leaves the count as it is.
	/// </summary>
	void setNumberChargers(){
		switch (PlayerData.getSelectedWeapon ()) {
		case "AK47":
			chargers = (int)(chargers*Mision.pAk47);
			break;
		case "MP5":
			chargers = (int)(chargers*Mision.pMp5);
			break;
		case "SNIPER":
			chargers = (int)(chargers*Mision.pSniper);
			break;
		case "SHOTGUN":
			chargers = (int)(chargers*Mision.pShotgun);
			break;
		case "KATANA":
			chargers = 0;
			break;
		}
	}
	
	void setChargers(){
		setNumberChargers ();
		int group1=0;
		int group2=0;
		int group3=0;
		// Any remainder goes to group 1: the default 9 gives 3 per group, and 10 would give 4, 3
		// and 3.
		if (chargers % 3 == 0) {
			group1 = chargers / 3;
			group2 = group1;
			group3 = group1;
		} else if (chargers % 3 == 1) {
			group1 = chargers / 3 + 1;
			group2 = chargers / 3;
			group3 = chargers / 3;
		} else if (chargers % 3 == 2) {
			group1 = chargers / 3 + 2;
			group2 = chargers / 3;
			group3 = chargers / 3;
		}
		Debug.Log ("Group1: "+group1+"| Group2: "+group2+"| Group3: "+group3);
		deleteInvalidChargers (group1,group2, group3);
	}
	
	void deleteInvalidChargers(int group1,int group2,int group3){
		setGroup1 (group1);
		setGroup2 (group2);
		setGroup3 (group3);
	}
	
	/// <summary>
	/// Keeps the first number tagged objects in FindGameObjectsWithTag order and destroys the rest;
	/// 0 clears the group.
	/// </summary>
	void setGroup1(int number){
		GameObject[] charger=GameObject.FindGameObjectsWithTag ("chargergroup1");
		for (int i=0; i<charger.Length; i++) {
			int groupNumber=i+1;
			if(groupNumber>number){
				Object.Destroy(charger[i].gameObject);
			}
		}
	}
	
	void setGroup2(int number){
		GameObject[] charger=GameObject.FindGameObjectsWithTag ("chargergroup2");
		for (int i=0; i<charger.Length; i++) {
			int groupNumber=i+1;
			if(groupNumber>number){
				Object.Destroy(charger[i].gameObject);
			}
		}
	}
	
	void setGroup3(int number){
		GameObject[] charger=GameObject.FindGameObjectsWithTag ("chargergroup3");
		for (int i=0; i<charger.Length; i++) {
			int groupNumber=i+1;
			if(groupNumber>number){
				Object.Destroy(charger[i].gameObject);
			}
		}
	}

	IEnumerator ocultarElementos(){
		yield return new WaitForSeconds(1.0f);
		if (!ocultado) {
			ocultado=true;
			Object.Instantiate(ocultador);
			// If any HUD object is missing, the throw skips every hide after it, and the message
			// is only logged.
			try{
				GameObject.Find("LeftTouchPad").SetActive(false);
				GameObject.Find("PauseButton").SetActive(false);
				GameObject.Find("PlayerDamage").SetActive(false);
				GameObject.Find("PlayerInfo").SetActive(false);
				GameObject.Find("RightTouchPad").SetActive(false);
				GameObject.Find("ShootButton").SetActive(false);
				GameObject.Find("SurvivalInfo").SetActive(false);
				GameObject.Find("Mira").SetActive(false);
				GameObject.Find("PointButton").SetActive(false);
			}catch(System.Exception e){
				Debug.Log(e.Message);
			}
			Object.Instantiate(misionCumplida);
			// The camera's third AudioSource is the end-of-mission sound, shared with the failure
			// path.
			GameObject.Find("Main Camera").GetComponents<AudioSource>()[2].Play();
			// The success prefab must instantiate as "ArmaDesbloqueada(Clone)" for its Text child
			// to be found.
			GameObject.Find("ArmaDesbloqueada(Clone)/Text").guiText.text=misionCumplidaText();
			StartCoroutine("goToCampaignMode");
		}
	}
	
	IEnumerator goToCampaignMode(){
		yield return new WaitForSeconds (1.5f);
		// The mission number is the text after the first 'n' in the scene name, so "Mision4" gives
		// 4.
		int misionNumber = int.Parse (Application.loadedLevelName.Split ('n') [1]);
		CampaignCam.MISION_TO_UNLOCK=misionNumber;
		CampaignCam.STARS = calculateStars ();
		
		Application.LoadLevel ("CampaignMode");
	}

	IEnumerator mostrarMisionFallida(float delay){
		yield return new WaitForSeconds(delay);
		try{
			GameObject.Find("LeftTouchPad").SetActive(false);
			GameObject.Find("PauseButton").SetActive(false);
			GameObject.Find("PlayerDamage").SetActive(false);
			GameObject.Find("PlayerInfo").SetActive(false);
			GameObject.Find("RightTouchPad").SetActive(false);
			GameObject.Find("ShootButton").SetActive(false);
			GameObject.Find("SurvivalInfo").SetActive(false);
			GameObject.Find("Mira").SetActive(false);
			GameObject.Find("PointButton").SetActive(false);
		}catch(System.Exception e){
			Debug.Log(e.Message);
		}
		//Ocultamos los demas elementos de la interfaz
		Object.Instantiate(ocultador);
		GameObject.Find("Main Camera").GetComponents<AudioSource>()[2].Play();
		Object.Instantiate(misionFallida,new Vector3(0.5f,0.5f,3.0f),new Quaternion(0,0,0,0));
		// Relies on the failure prefab instantiating as "ArmaBloqueada(Clone)".
		GameObject.Find("ArmaBloqueada(Clone)/Text").guiText.text=misionFallidaText();
		CampaignCam.MISION_TO_UNLOCK=int.Parse(Application.loadedLevelName.Split('n')[1]);
		StartCoroutine("vuelveAlMenu");
	}
	
	/// <summary>
	/// An unmatched language returns an empty string.
	/// </summary>
	string misionCumplidaText(){
		string text=string.Empty;
		switch (AssemblyCSharp.PlayerData.getLanguage ()) {
		case (int)Language.ENGLISH:
			text="FULFILLED MISION";
			break;
		case (int)Language.SPANISH:
			text="MISIÓN CUMPLIDA";
			break;
		case (int)Language.ITALIAN:
			text="MISSIONE COMPIUTA";
			break;	
		}
		return text;
	}
	
	string misionFallidaText(){
		string text=string.Empty;
		switch (AssemblyCSharp.PlayerData.getLanguage ()) {
		case (int)Language.ENGLISH:
			text="FAILED MISION";
			break;
		case (int)Language.SPANISH:
			text="MISIÓN FALLIDA";
			break;
		case (int)Language.ITALIAN:
			text="MISSIONE GUASTATA";
			break;	
		}
		return text;
	}
	
	IEnumerator vuelveAlMenu(){
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel ("CampaignMode");
	}

	/// <summary>
	/// Always one star, whatever the remaining time or life.
	/// </summary>
	int calculateStars(){
		int stars = 1;
		return stars;
	}

	public void llegadaAPuerta(){
		StartCoroutine ("ocultarElementos");
	}

	public void muerteJugador(){
		// Starts the failure sequence after 1 s even if a success sequence is already under way.
		StartCoroutine ("mostrarMisionFallida",1.0f);
	}
}
