/*
 * Runs the main menu: slides the More Games button in, then the three mode buttons one after
 * another, translates the labels, and handles taps on the menu and social buttons. Update drives
 * the intro through the rightPart flag and polls for clicks every frame. It relies on Start having
 * already run getObjectReferences to fill the transforms, sounds and limits. The ambient track
 * resumes from the static ambientTime, and its position is copied into the next scene's
 * ambientTime before Survival or Settings loads. OnApplicationFocus measures time spent outside
 * the app to decide whether to record Facebook or Twitter status in PlayerData.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class MainMenuCam : MonoBehaviour {

	/// <summary>
	/// Playback position applied to sAmbient during Start.
	/// </summary>
	public static float ambientTime = 0;

	//objetos del gameobject
	public GameObject socialTwitter;
	public GameObject socialFacebook;
	public GameObject socialGooglePlay;
	private Transform campaignTransform;
	private Transform survivalTransform;
	private Transform settingsTransform;
	private Transform moreGamesTransform;

	//sonidos
	private AudioSource sTouchMetal;
	private AudioSource sTouchWood;
	private AudioSource sAmbient;
	private AudioSource sSlide;

	//variables para las posiciones
	private float LIMIT_BUTTONS;

	/// <summary>
	/// These starting values are replaced in getObjectReferences by limits computed from the screen
	/// width.
	/// </summary>
	private float LIMIT_CAMPAIGN_X = 155;//155
	private float LIMIT_SURVIVAL_X = 158;//158
	private float LIMIT_SETTINGS_X = 161;//161

	/// <summary>
	/// Set in order as each button reaches its limit; each one gates the next button's slide.
	/// </summary>
	private bool CAMPAIGN_FINISH;
	private bool SURVIVAL_FINISH;
	private bool SETTINGS_FINISH;

	/// <summary>
	/// False while More Games slides in; true once Update switches to moving the mode buttons.
	/// </summary>
	private bool rightPart = false;

	private bool goingToFacebook;
	private bool goingToTwitter;

	/// <summary>
	/// Last focus state seen, so each leave and each return is handled once; focusTime holds the
	/// moment focus was lost.
	/// </summary>
	private bool focusState = true;

	private bool mIsAppLeft;
	private float focusTime;
	private bool openingTwitter;

	void Start () 
	{
		getObjectReferences();

		PlayerData.setNewEntryOnMainMenu();

		//activa la resolucion completa
		FullResolution.apply(GameObject.Find("Main Camera").camera);

		sSlide.Play();
		StartCoroutine("showGooglePlayBanner");
		
		translatePage();

		//Añade un interstitial
		Plugins.Admob.AdmobPlugin.Init("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/1111111111");
		Plugins.Admob.AdmobPlugin.DestroyBanner ();
		// Shows an interstitial that is already loaded, such as one requested on the loading
		// screen; otherwise requests one for later.
		if (Plugins.Admob.AdmobPlugin.IsInterstitialReady ()) {
			Plugins.Admob.AdmobPlugin.DisplayInterstitial ();
				} else {
			Plugins.Admob.AdmobPlugin.LoadInterstitial ();
				}

	}
	
	void Update () 
	{	
		if(rightPart){
			initialMoves();
		}else{
			intialMovesRightPart();
		}

		touchListeners();

	    // Salir de la aplicacion al pulsar escape
        if (Input.GetKeyDown(KeyCode.Escape)) {
			// In Unity the Android back key also reports as Escape.
			Application.Quit();
		}
	}

	void OnApplicationFocus(bool focusStatus)
	{
		//Salimos de la app
		if(focusStatus==false && focusState == true)
		{
			// Leaving the app: remember when focus was lost.
			focusState=focusStatus;
			focusTime=Time.realtimeSinceStartup;
		}

		//Entramos en la app
		if(focusStatus==true && focusState == false)
		{
			//Destruimos el gameobject del facebook
			if(goingToFacebook)
				Destroy(GameObject.Find("SocialFacebook(Clone)"));
			
			// Only an absence of more than 4 seconds counts. A return after 3 seconds records
			// nothing, and all three flags are cleared either way.
			focusState=focusStatus;
			//calculamos el tiempo que pasamos fuera
			if(Time.realtimeSinceStartup-focusTime > 4.0f && goingToFacebook)
			{
				Debug.Log ("Setting face status");
				PlayerData.setFacebookStatus ();
			}
			// Twitter status depends on openingTwitter, which the Twitter tap sets just before
			// opening the profile.
			if(Time.realtimeSinceStartup-focusTime > 4.0f && openingTwitter == true){
				PlayerData.setTwitterStatus();
			}
			goingToFacebook=false;
			goingToTwitter=false;
			openingTwitter=false;
		}
	}

	void intialMovesRightPart()
	{
		try{
			// The target x scales with width: at 2048 pixels it is about -707.8. The button moves
			// 10 units right per frame until it gets there.
			if(moreGamesTransform.position.x < -353.8971f*(Screen.width/1024f))
			{
				moreGamesTransform.position = new Vector3(moreGamesTransform.position.x+10.0f,moreGamesTransform.position.y,moreGamesTransform.position.z);
			}else{
				// Ends the first phase: from the next frame Update runs initialMoves, and the
				// social buttons get a downward impulse.
				rightPart=true;
				GameObject.Find("Twitter").GetComponent<Rigidbody>().AddForce(new Vector3(0,-10000,0), ForceMode.Impulse);
				GameObject.Find("FaceBook").GetComponent<Rigidbody>().AddForce(new Vector3(0,-10000,0), ForceMode.Impulse);
				sSlide.Play();
			}
			
		}catch(System.Exception){
			// If any object or component is missing, skip to the mode buttons instead of throwing
			// every frame.
			rightPart=true;
		}

	}

	void translatePage()
	{
		int language = PlayerData.getLanguage();

		switch(language)
		{
			case Variables.english:
				GameObject.Find("CampaignText").GetComponent<TextMesh>().text = "CAMPAIGN MODE";
				GameObject.Find("SurvivalText").GetComponent<TextMesh>().text = "SURVIVAL MODE";
				GameObject.Find("SettingsText").GetComponent<TextMesh>().text = "SETTINGS";
				GameObject.Find("ExitText").GetComponent<TextMesh>().text ="EXIT";
				GameObject.Find ("MoreGamesText").GetComponent<TextMesh> ().text = "MORE GAMES";
				break;

			case Variables.spanish:
				GameObject.Find("CampaignText").GetComponent<TextMesh>().text = "MODO CAMPAÑA";
				GameObject.Find("SurvivalText").GetComponent<TextMesh>().text = "MODO SUPERVIVENCIA";
				GameObject.Find("SettingsText").GetComponent<TextMesh>().text = "CONFIGURACIÓN";
				GameObject.Find("ExitText").GetComponent<TextMesh>().text ="SALIR";
				GameObject.Find ("MoreGamesText").GetComponent<TextMesh> ().text = "MÁS JUEGOS";
				break;
			
			case Variables.italian:
				GameObject.Find("CampaignText").GetComponent<TextMesh>().text = "MODO CAMPAGNA";
				GameObject.Find("SurvivalText").GetComponent<TextMesh>().text = "MODO SOPRAVVIVENZA";
				GameObject.Find("SettingsText").GetComponent<TextMesh>().text = "REGOLAZIONI";
				GameObject.Find("ExitText").GetComponent<TextMesh>().text ="USCIRE";
				GameObject.Find ("MoreGamesText").GetComponent<TextMesh> ().text = "PIÙ GIOCHI";
				break;
		}
	}

	void initialMoves()
	{
		//mover los botones hasta sus posiciones iniciales
		if(campaignTransform.position.x > LIMIT_CAMPAIGN_X)
		{
			// Moves 20 left and 2 down per frame. The else branch then snaps exactly to the limit,
			// since steps of 20 can overshoot it.
			campaignTransform.position = new Vector3(campaignTransform.position.x-20,campaignTransform.position.y-2,campaignTransform.position.z);
		}else if(!CAMPAIGN_FINISH){
			campaignTransform.position = new Vector3(LIMIT_CAMPAIGN_X,campaignTransform.position.y,campaignTransform.position.z);
			sSlide.Play();
			CAMPAIGN_FINISH=true;
		}
		
		// Waits for the campaign button to finish first.
		if(survivalTransform.position.x > LIMIT_SURVIVAL_X && CAMPAIGN_FINISH)
		{
			survivalTransform.position = new Vector3(survivalTransform.position.x-20,survivalTransform.position.y-2,survivalTransform.position.z);
		}else if(!SURVIVAL_FINISH && CAMPAIGN_FINISH){
			survivalTransform.position = new Vector3(LIMIT_SURVIVAL_X,survivalTransform.position.y,survivalTransform.position.z);
			sSlide.Play();
			SURVIVAL_FINISH=true;
		}

		if(settingsTransform.position.x > LIMIT_SETTINGS_X && SURVIVAL_FINISH)
		{
			settingsTransform.position = new Vector3(settingsTransform.position.x-20,settingsTransform.position.y-2,settingsTransform.position.z);
		}else if(settingsTransform.position.x <= LIMIT_SETTINGS_X && !SETTINGS_FINISH){
			SETTINGS_FINISH = true;
			settingsTransform.position = new Vector3(LIMIT_SETTINGS_X,settingsTransform.position.y,settingsTransform.position.z);
		}

		
	}

	//obtiene las referencias de los objetos del GameObject
	void getObjectReferences()
	{
		campaignTransform = GameObject.Find ("CampaignMode").GetComponent<Transform> ();
		survivalTransform = GameObject.Find ("SurvivalMode").GetComponent<Transform> ();
		settingsTransform = GameObject.Find ("Settings").GetComponent<Transform> ();
		moreGamesTransform = GameObject.Find ("More_Games").GetComponent<Transform> ();
		
		AudioSource[] sources = GetComponents<AudioSource>();

		// Depends on the order of the four AudioSources on this object; with fewer than four this
		// throws.
		sTouchMetal = sources[0];
		sTouchWood = sources[1];
		sAmbient = sources[2];
		sSlide = sources[3];

		SoundFactory.manageSoundVolume(sAmbient, "ambient");
		SoundFactory.manageSoundVolume(sTouchMetal, "effect");
		SoundFactory.manageSoundVolume(sTouchWood, "effect");
		SoundFactory.manageSoundVolume(sSlide, "effect");
		
		sAmbient.time = ambientTime;

		// Integer division happens before assignment: a width of 1025 gives 512.
		LIMIT_BUTTONS = Screen.width / 2;

		//Calculo de los limites
		LIMIT_CAMPAIGN_X = LIMIT_BUTTONS + 25 * FullResolution.scaleFactorX;
		LIMIT_SURVIVAL_X = LIMIT_BUTTONS + 35 * FullResolution.scaleFactorX;
		LIMIT_SETTINGS_X = LIMIT_BUTTONS + 45 * FullResolution.scaleFactorX;

	}

	void touchListeners()
	{
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit ();
			// Only the first collider within 10000 units under the click is checked, matched by
			// its name.
			if (Physics.Raycast (ray, out hit, 10000)) {

				//Deteccion del boton del modo campaña
				if(hit.collider.name.Equals("CampaignMode")){
					hit.collider.GetComponent<Transform>().localScale = new Vector3(0.73f,0.73f,1);
					sTouchMetal.Play();
					// Unlike Survival and Settings, no ambient position is passed to this scene.
					Application.LoadLevel("CampaignMode");
					
				//Deteccion del boton del modo survival
				}else if(hit.collider.name.Equals("SurvivalMode")){
					hit.collider.GetComponent<Transform>().localScale = new Vector3(0.73f,0.73f,1);
					sTouchMetal.Play();
					SurvivalCam.ambientTime = sAmbient.time;
					Application.LoadLevel("SurvivalMode");
					
				//Deteccion del boton de settings
				}else if(hit.collider.name.Equals("Settings")){
					hit.collider.GetComponent<Transform>().localScale = new Vector3(0.73f,0.73f,1);
					SettingsCam.ambientTime = sAmbient.time;
					sTouchMetal.Play();
					Application.LoadLevel("SettingsScene");
					
				//Deteccion del boton de salir
				//Se cambia el sprite del boton apretado
				//salimos del programa tras un sonido
				}else if(hit.collider.name.Equals("Exit")){

					hit.collider.GetComponent<Transform>().localScale = new Vector3(0.73f,0.73f,1);
					//cambiar el sprite del boton
					sTouchWood.Play();
					hit.collider.GetComponent<exSpriteAnimation>().SetFrame("Exit",1);
					//salimos del programa
					Application.Quit();

				//Deteccion del boton de mas juegos
				//Se cambia el sprite del boton apretado
				//se lanza la notificacion mas juegos
				}else if(hit.collider.name.Equals("More_Games")){
					// The interstitial shows after 0.2 seconds, and returnMoreGamesState restores
					// the unpressed frame after one second.
					hit.collider.GetComponent<exSpriteAnimation>().SetFrame("More_Games",1);
					//se lanza la notificacion de mas juegos
					StartCoroutine("showMoreGames");
					StartCoroutine("returnMoreGamesState");

				//Deteccion del boton del facebook
				//Se cambia el sprite del boton apretado
				//se lanza la notificacion del facebook
				}else if(hit.collider.name.Equals("FaceBook")){
					
					difuminarBoton(hit.collider.GetComponent<exSprite>(),true);
					// The Facebook prompt is parented under Content. OnApplicationFocus destroys
					// it by its clone name on return if goingToFacebook is set.
					GameObject social = Instantiate(socialFacebook) as GameObject;
					social.transform.parent = GameObject.Find("Content").transform;
					StartCoroutine("returnFacebookState");


					
				//Deteccion del boton del twitter
				//Se cambia el sprite del boton apretado
				//Se abre el perfil del twitter
				}else if(hit.collider.name.Equals("Twitter")){
						
						difuminarBoton(hit.collider.GetComponent<exSprite>(),true);
						
						openingTwitter=true;
						Application.OpenURL("https://twitter.com/SampleGameAccount");
						StartCoroutine("returnTwitterState");
						
				}
			}
		}
	}

	IEnumerator showMoreGames()
	{
		yield return new WaitForSeconds(.2f);
		Plugins.Admob.AdmobPlugin.DisplayInterstitial ();
	}

	IEnumerator returnMoreGamesState()
	{
		yield return new WaitForSeconds (1.0f);
		GameObject.Find ("More_Games").GetComponent<exSpriteAnimation> ().SetFrame ("More_Games", 0);
	}
	
	void difuminarBoton(exSprite objeto, bool difumina)
	{
		if(difumina)
		{
			// Alpha 0.6 marks a pressed social button; the other branch keeps the RGB and sets
			// alpha back to 1.
			objeto.color = new Color(objeto.color.r,objeto.color.g,objeto.color.b,0.6f);
		}else{
			objeto.color = new Color(objeto.color.r,objeto.color.g,objeto.color.b,1.0f);
		}
	}

	IEnumerator returnFacebookState()
	{
		yield return new WaitForSeconds(.5f);
		// Runs half a second after the tap and resets scale and alpha.
		GameObject.Find ("FaceBook").transform.localScale = new Vector3 (1, 1, 1);
		difuminarBoton(GameObject.Find("FaceBook").GetComponent<exSprite>(),false);
	}
	
	IEnumerator returnTwitterState()
	{
		yield return new WaitForSeconds (.5f);
		GameObject.Find ("Twitter").transform.localScale = new Vector3 (1, 1, 1);
		difuminarBoton(GameObject.Find("Twitter").GetComponent<exSprite>(), false);
		
	}

	public void goingFacebook()
	{
		// Flag read and cleared in OnApplicationFocus.
		goingToFacebook = true;
	}
	
	public void goingTwitter()
	{
		goingToTwitter  = true;
	}

	IEnumerator showGooglePlayBanner()
	{
		yield return new WaitForSeconds(.5f);
		// Shows the Google Play prompt only when the entry count exceeds 10, for example on the
		// 11th entry. It then resets the count, so the prompt waits for another run of entries.
		if(PlayerData.getGooglePlayStatus () && PlayerData.getNumberEntriesOnMainMenu()>10 && PlayerData.hasPlayMuch ()){
			GameObject social = Instantiate(socialGooglePlay) as GameObject;
			social.transform.parent = GameObject.Find("Content").transform;
			PlayerData.resetNumberEntriesOnMainMenu ();
		}
	}
	
}
