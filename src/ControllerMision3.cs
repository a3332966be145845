/*
 * Runs a timed mission level. On start it shows the time limit, trims the ammo pickups in the
 * scene to a count scaled by the selected weapon, and briefly shows a mission banner. Each frame
 * it flickers the ambient light between red and white and opens the pause menu on Escape. Other
 * objects end the mission by calling llegadaAPuerta, muerteJugador or tiempoCumplido. The llegada
 * flag makes reaching the door win over any later death or timeout, and both end paths record the
 * mission number for the campaign scene before loading it.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
public class ControllerMision3 : MonoBehaviour {

	public GameObject pauseMenu;
	public GameObject ocultador;
	public GameObject misionCumplida;
	public GameObject misionFallida;
	public GameObject informador;

	/// <summary>
	/// Time limit in seconds; Start writes it into the CountDown text.
	/// </summary>
	public float time = 50f;
	/// <summary>
	/// Pickup count; Start sets it to 5 before weapon scaling, so the field default is not what
	/// gets scaled.
	/// </summary>
	private int chargers;
	/// <summary>
	/// 0 while the light is white and waiting to turn red, 1 while it is red.
	/// </summary>
	private int color=0;
	private bool ocultado=false;
	/// <summary>
	/// Set when the player reaches the door; it blocks both failure paths, including one whose
	/// delay is already running.
	/// </summary>
	private bool llegada=false;
	private float timeToChangeColor=0.0f;

	void Start () {
		GameObject.Find ("CountDown").guiText.text=""+time;
		chargers = 5;
		setChargers ();
		StartCoroutine ("mostrarInformador");
	}
	
	// Update is called once per frame
	void Update () {
		if (!AssemblyCSharp.PauseMode.enabled) {
			timeToChangeColor+=Time.deltaTime;
				// White lasts just over 1 s and red just over 0.3 s; the timer resets on each
				// switch so the cycle repeats, and it is frozen while paused.
				if(color==0 && timeToChangeColor>1.0)
				{
				  timeToChangeColor=0.0f;
					print("Red");
					RenderSettings.ambientLight =Color.red;
						color=1;
				}
				else if(color==1 && timeToChangeColor>0.3)
				{
				 timeToChangeColor=0.0f;
					print("White");
					RenderSettings.ambientLight =Color.white;
						color=0;
				}
		}
		if (!AssemblyCSharp.PauseMode.enabled && Input.GetKeyDown (KeyCode.Escape)) {	
			// Plays the camera's second AudioSource as the pause sound, so the camera needs at
			// least two sources.
			GameObject.Find("Main Camera").GetComponents<AudioSource>()[1].Play();
			Object.Instantiate(pauseMenu,new Vector3(0,0,0),Quaternion.identity);
			AssemblyCSharp.PauseMode.enabled=true;
			deshabilitarPlayerScripts();
		}
	}

	IEnumerator mostrarInformador(){

		yield return new WaitForSeconds(1.0f);
		Object.Instantiate (informador);
		// Instantiated prefabs get the "(Clone)" suffix, so the banner's Text child is found under
		// that name.
		GameObject.Find ("MisionInformer(Clone)/Text").SendMessage("setMessage",AssemblyCSharp.InformationMessage.setMision5Informer());
		GameObject.Find ("Mira").guiTexture.enabled = false;
		StartCoroutine ("eliminarInformador");
	}
	
	IEnumerator eliminarInformador(){		
		yield return new WaitForSeconds (2.0f);
		Object.Destroy (GameObject.Find ("MisionInformer(Clone)").gameObject);
		// The crosshair is hidden while the banner shows, and it stays hidden for the katana.
		if(!PlayerData.getSelectedWeapon().Equals("KATANA")){
			GameObject.Find ("Mira").guiTexture.enabled = true;		
		}
	}

	void deshabilitarPlayerScripts(){
		MonoBehaviour[] components=GameObject.Find("Player").GetComponents<MonoBehaviour>();
		// Disables the first six MonoBehaviours on Player; if there are fewer, each out-of-range
		// index throws and is only logged.
		for (int i=0;i<6;i++) {
						try {
								components [i].enabled = false;
						} catch (System.Exception e) {
								Debug.Log (e.Message);
						}
				}
	}

	/// <summary>
	/// Multiplies chargers by the weapon's factor from Mision and truncates toward zero; the katana
	/// gets none, and an unlisted weapon keeps the count unchanged.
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
		Debug.Log ("Chargers: "+chargers);
		int group1=0;
		int group2=0;
		int group3=0;
		// Splits the count over three tagged groups, with any remainder going to group 1; for
		// example, 5 gives 5%3=2, so the groups get 3, 1 and 1.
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
	/// Keeps the first number objects in the order FindGameObjectsWithTag returns them and destroys
	/// the rest; a number of 0 removes the whole group.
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

	public void muerteJugador(){
		if(!llegada){
			StartCoroutine("mostrarMisionFallida",1f);		
		}	
	}

	public void tiempoCumplido(){
		if (!llegada) {
			GameObject.Find("Player").GetComponent<AudioSource>().Play();
			StartCoroutine ("mostrarMisionFallida",1.0f);	
		}
	}

	IEnumerator mostrarMisionFallida(float delay){
		yield return new WaitForSeconds(delay);
		// Rechecked after the delay so that reaching the door during the wait cancels the failure.
		if(!llegada){
			// One try block covers all the hides: if any object is missing, Find returns null, the
			// call throws, and the remaining hides are skipped.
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
			GameObject.Find("ArmaBloqueada(Clone)/Text").guiText.text=misionFallidaText();
			// Takes the text after the first 'n' in the scene name as the mission number, so
			// "Mision3" gives 3; a name without that shape throws here.
			CampaignCam.MISION_TO_UNLOCK=int.Parse(Application.loadedLevelName.Split('n')[1]);
			StartCoroutine("vuelveAlMenu");
		}
	}

	IEnumerator vuelveAlMenu(){
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel ("CampaignMode");
	}

	IEnumerator ocultarElementos(){
		yield return new WaitForSeconds(1.0f);
		// Stops a second door trigger from running the success sequence twice.
		if (!ocultado) {
						ocultado = true;
						Object.Instantiate (ocultador);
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
						Object.Instantiate (misionCumplida);
						GameObject.Find("Main Camera").GetComponents<AudioSource>()[2].Play();
						// The success prefab must instantiate as "ArmaDesbloqueada(Clone)" for its
						// Text child to be found.
						GameObject.Find ("ArmaDesbloqueada(Clone)/Text").guiText.text = misionCumplidaText ();
						StartCoroutine ("goToCampaignMode");
				}
	}

	IEnumerator goToCampaignMode(){
		yield return new WaitForSeconds (1.5f);
		int misionNumber = int.Parse (Application.loadedLevelName.Split ('n') [1]);
		CampaignCam.MISION_TO_UNLOCK=misionNumber;
		CampaignCam.STARS = calculateStars ();

		Application.LoadLevel ("CampaignMode");
	}

	/// <summary>
	/// More than 10 s left with life at 10 gives 3 stars, either one alone gives 2, and neither
	/// gives 1.
	/// </summary>
	int calculateStars(){
		int stars = 0;
		if (CountDown.restante > 10.0f && Estats.life == 10) {
						stars = 3;
				} else if(CountDown.restante > 10.0f){
						stars = 2;
				}
				else if(Estats.life==10){
						stars=2;
				}
				else{
						stars=1;
				}
				return stars;
		}

	string misionCumplidaText(){
		string text=string.Empty;
		// A language outside the three cases leaves the text empty.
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

	/// <summary>
	/// Sets llegada before the 1 s delay starts, so any failure call from then on does nothing.
	/// </summary>
	public void llegadaAPuerta(){
		llegada = true;
		StartCoroutine ("ocultarElementos");
	}
}
