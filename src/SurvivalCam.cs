/*
 * Runs the survival weapon-selection screen: six panels named Weapon1 to Weapon6 show each weapon
 * as available or locked, with texts in the player's language. Start resets Estats.life, gathers
 * the panel references, then sets each panel's lock state, translates the back button and sets up
 * ads. After the first second, each click is raycast against the panels; choosing an available
 * weapon stores its code and name, hands the ambient music position to the Loading scene and loads
 * it. Panels 5 and 6 can be gated behind a social step outside the app, and OnApplicationFocus
 * unlocks them when the player returns after more than four seconds.
 */
using UnityEngine;
using AssemblyCSharp;
using Plugins.Admob;

public class SurvivalCam : MonoBehaviour {

	/// <summary>
	/// Start position in seconds for the ambient clip; getObjectReferences copies it into
	/// sAmbient.time so playback resumes from a stored point.
	/// </summary>
	public static float ambientTime = 0;
	public GameObject socialTwitter;
	public GameObject socialFacebook;

	private TextMesh[] blockeds;
	private TextMesh[] titles;
	private TextMesh[] descriptions;
	private Transform[] weapons;
	private Transform[] armas;

	/// <summary>
	/// Selection flags for the six panels: touchListeners starts a game only when the clicked
	/// panel's flag is true.
	/// </summary>
	private bool weapon1;
	private bool weapon2;
	private bool weapon3;
	private bool weapon4;
	private bool weapon5;
	private bool weapon6;

	private exSpriteAnimation[] placas;
	private exSpriteAnimation[] weaponAnimations;

	/// <summary>
	/// Local y given to the weapon sprite of panels 5 and 6 when desbloquearFacebook or
	/// desbloquearTwitter unlocks them.
	/// </summary>
	private float weapon5UnlockPosition = 22.48f;
	private float weapon6UnlockPosition = 25.95f;

	private float timeLoadedLevel;

	private AudioSource sAmbient;
	private AudioSource sChapa;
	private AudioSource sMadera;
	
	private Transform facebook;
	private Transform twitter;

	private bool needsSocial5;
	private bool needsSocial6;

	/// <summary>
	/// Set when the player leaves the app for a social step; OnApplicationFocus reads both on the
	/// next return and then clears them.
	/// </summary>
	private bool goingToFacebook;
	private bool goingToTwitter;

	/// <summary>
	/// Last focus state seen, so a repeated loss or gain event is acted on only once; focusTime
	/// holds when focus was lost.
	/// </summary>
	private bool focusState=true;

	private float focusTime;

	AudioSource pruebaCar;

	void Start () {
		Estats.life = 10;
		FullResolution.apply(camera);
		// Order matters: getObjectReferences fills the arrays and transforms that setWeaponLogics
		// and translateButton use, so it must run first.
		getObjectReferences ();
		setWeaponLogics ();
		translateButton();
		
		// Destruye el banner si hab?a uno anterior
		AdmobPlugin.DestroyBanner();
		//Metodo que asigna la posicion del banner
		setAdmobBanner();

		// Shows an interstitial only if one is already loaded; otherwise it only requests one,
		// which a later run of Start can show.
		if(AdmobPlugin.IsInterstitialReady()){
			AdmobPlugin.DisplayInterstitial();
		}else{
			AdmobPlugin.LoadInterstitial();
		}
	}

	void Update () {
		timeLoadedLevel += Time.deltaTime;
		
		// Clicks are ignored until one second after the scene starts, since timeLoadedLevel counts
		// up from zero.
		if (timeLoadedLevel > 1f) {
			touchListeners();
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");
		}
	}

	/// <summary>
	/// Example: focus lost at realtime 100 and regained at 103.5 gives 3.5, not over 4, so nothing
	/// unlocks, yet both going flags are still cleared and the player must start the social step
	/// again.
	/// </summary>
	void OnApplicationFocus(bool focusStatus){

		// Si pierde el foco la aplicaci?n
		if(!focusStatus && focusState){
			focusState=focusStatus;
			focusTime=Time.realtimeSinceStartup;
		}
		// Si reincia el foco la aplicaci?n
		if(focusStatus && !focusState){
			needsSocial5=PlayerData.getFacebookStatus();
			needsSocial6=PlayerData.getTwitterStatus();
			// Inst?ncia Social Facebook Limpia
			if(goingToFacebook){
				// Removes the social panel instanced from socialFacebook, found by the name Unity
				// gives clones.
				Destroy(GameObject.Find("SocialFacebook(Clone)"));
			}
		
			focusState=focusStatus;
		
			// En bloque Facebook
			if((Time.realtimeSinceStartup-focusTime)>4 && goingToFacebook){
				desbloquearFacebook();
			}

			// En bloque Twitter
			if((Time.realtimeSinceStartup-focusTime)>4 && goingToTwitter){
				desbloquearTwitter();
			}
		
			goingToFacebook=false;
			goingToTwitter=false;
		}
	}

	void getObjectReferences(){
		
		AudioSource[] audios = GetComponents<AudioSource> ();
		sAmbient = audios [0];
		sChapa = audios [1];
		sMadera=audios[2];
		
		SoundFactory.manageSoundVolume (sAmbient, "ambient");
		SoundFactory.manageSoundVolume (sChapa,"effect");
		SoundFactory.manageSoundVolume (sMadera,"effect");
		
		sAmbient.time = ambientTime;
		
		// blockeds has five entries for Weapon2 to Weapon6, so blockeds[i] belongs to panel i+2
		// (blockeds[3] is the sniper's Weapon5); the other arrays have six entries, index i for
		// Weapon(i+1).
		blockeds = new TextMesh[5];
		for (int i=0;i<5;i++) {
			blockeds[i] = GameObject.Find("Weapon"+(i+2)+"/blocked").GetComponent<TextMesh>();
			// Languages other than these three leave the label text as authored in the scene;
			// translateButton behaves the same way.
			switch (PlayerData.getLanguage()){
				case Variables.english:
					blockeds[i].text="Blocked";
					break;
				case Variables.spanish:
					blockeds[i].text="Bloqueada";
					break;
				case Variables.italian:
					blockeds[i].text="Bloccato";
					break;
			}
		}

		descriptions = new TextMesh[6];
		for (int i=0;i<6;i++) {
			descriptions[i] = GameObject.Find("Weapon"+(i+1)+"/description").GetComponent<TextMesh>();
		}

		titles = new TextMesh[6];
		for (int i=0;i<6;i++) {
			titles[i] = GameObject.Find("Weapon"+(i+1)+"/titulo").GetComponent<TextMesh>();
		}

		weaponAnimations = new exSpriteAnimation[6];
		for (int i=0;i<6;i++) {
			weaponAnimations[i] = GameObject.Find("Weapon"+(i+1)+"/arma").GetComponent<exSpriteAnimation>();
		}

		placas = new exSpriteAnimation[6];
		for (int i=0;i<6;i++) {
			placas[i] = GameObject.Find("Weapon"+(i+1)).GetComponent<exSpriteAnimation>();
		}
		
		weapons = new Transform[6];
		armas = new Transform[6];
		for (int i=0;i<6;i++) {
			weapons[i] = GameObject.Find("Weapon"+(i+1)).GetComponent<Transform>();
			armas[i] = GameObject.Find("Weapon"+(i+1)+"/arma").GetComponent<Transform>();
		}

		// These are hidden later by moving them far outside the camera view rather than
		// deactivating them.
		facebook = GameObject.Find ("Facebook").transform;
		twitter = GameObject.Find ("Twitter").transform;
	}

	void translateButton(){
		TextMesh atras = GameObject.Find ("Back/BackText").GetComponent<TextMesh> ();
		switch (PlayerData.getLanguage()){
			case Variables.english:
				atras.text="BACK";
				break;
			case Variables.spanish:
				atras.text="ATRÁS";
				break;
			case Variables.italian:
				atras.text="INDETRO";
				break;
		}
	}

	void setWeaponLogics(){
		m1911Logics();
		katanaLogics ();
		ak47Logics ();
		mp5Logics ();
		sniperLogics ();
		shotgunLogics ();
	}

	/// <summary>
	/// The pistol panel has no availability check and is always selectable.
	/// </summary>
	void m1911Logics(){
		weapon1=true;
		placas[0].SetFrame("Placa_Arma",0);


		switch (PlayerData.getLanguage()){
		case Variables.english:
			titles[0].text="M1911";
			descriptions[0].text="Better than nothing...";
			break;
		case Variables.spanish:
			titles[0].text="M1911";
			descriptions[0].text="Mejor que no llevar nada...";
			break;
		case Variables.italian:
			titles[0].text="M1911";
			descriptions[0].text="Migliori che niente...";
			break;
		}
	}

	void katanaLogics(){
		// isAvailableWeapon index n refers to panel Weapon(n+1), from 1 for the katana to 5 for
		// the shotgun. The locked branch clears the texts and shows frame 1 of the weapon and
		// plate sprites.
		if(PlayerData.isAvailableWeapon(1)){
			weapon2=true;
			blockeds[0].renderer.enabled=false;
			placas[1].SetFrame("Placa_Arma",0);

			switch (PlayerData.getLanguage()){
				case Variables.english:
					titles[1].text="Katana";
					descriptions[1].text="Kill them smoothly";
					break;
				case Variables.spanish:
					titles[1].text="Katana";
					descriptions[1].text="Mátalos suavemente";
					break;
				case Variables.italian:
					titles[1].text="Katana";
					descriptions[1].text="Uccidali uniformemente";
					break;
			}

		}else{
			weapon2=false;
			blockeds[0].renderer.enabled=true;
			titles[1].text=string.Empty;
			descriptions[1].text=string.Empty;
			weaponAnimations[1].SetFrame("Katana",1);
			placas[1].SetFrame("Placa_Arma",1);
		}
	}

	void ak47Logics(){
		if(PlayerData.isAvailableWeapon(2)){
			weapon3=true;
			blockeds[1].renderer.enabled=false;
			placas[2].SetFrame("Placa_Arma",0);
		
			switch (PlayerData.getLanguage()){
				case Variables.english:
					titles[2].text="AK47";
					descriptions[2].text="For when it is put difficult";
					break;
				case Variables.spanish:
					titles[2].text="AK47";
					descriptions[2].text="Para cuando la cosa se ponga negra";
					break;
				case Variables.italian:
					titles[2].text="AK47";
					descriptions[2].text="Per quando è difficile messo";
					break;
			}
		}else{
			weapon3=false;
			blockeds[1].renderer.enabled=true;
			titles[2].text=string.Empty;
			descriptions[2].text=string.Empty;
			weaponAnimations[2].SetFrame("AK47",1);
			placas[2].SetFrame("Placa_Arma",1);
		}
	}

	void mp5Logics(){
		if(PlayerData.isAvailableWeapon(3)){
			weapon4=true;
			blockeds[2].renderer.enabled=false;
			placas[3].SetFrame("Placa_Arma",0);
		
			switch (PlayerData.getLanguage()){
				case Variables.english:
					titles[3].text="MP5";
					descriptions[3].text="Storm of bullets";
					break;
				case Variables.spanish:
					titles[3].text="MP5";
					descriptions[3].text="Tormenta de balas";
					break;
				case Variables.italian:
					titles[3].text="MP5";
					descriptions[3].text="Tempesta dei richiami";
					break;
			}
		}else{
			weapon4=false;
			blockeds[2].renderer.enabled=true;
			titles[3].text=string.Empty;
			descriptions[3].text=string.Empty;
			weaponAnimations[3].SetFrame("Mp5",1);
			placas[3].SetFrame("Placa_Arma",1);
		}
	}

	/// <summary>
	/// When getFacebookStatus is true the panel is locked regardless of availability and a click
	/// opens the social window instead; the blocked label and texts are left as they are. Otherwise
	/// the social button is moved away and the panel follows isAvailableWeapon(4).
	/// </summary>
	void sniperLogics(){
		if(!PlayerData.getFacebookStatus()){
			facebook.position=new Vector3(10000,10000,10000);
			if(PlayerData.isAvailableWeapon(4)){
				weapon5=true;
				blockeds[3].renderer.enabled=false;
				placas[4].SetFrame("Placa_Arma",0);
			
				switch (PlayerData.getLanguage()){
					case Variables.english:
						titles[4].text="Sniper";
						descriptions[4].text="They will fear to you to kilometers";
						break;
					case Variables.spanish:
						titles[4].text="Francotirador";
						descriptions[4].text="Te temerán a kilómetros";
						break;
					case Variables.italian:
						titles[4].text="Tiratore franco";
						descriptions[4].text="Temeranno a voi ai chilometri";
						break;
				}
			}else{
				weapon5=false;
				blockeds[3].renderer.enabled=true;
				titles[4].text=string.Empty;
				descriptions[4].text=string.Empty;
				placas[4].SetFrame("Placa_Arma",1);
				weaponAnimations[4].SetFrame("Sniper",1);
			}
		}else{
			weapon5=false;
			weaponAnimations[4].SetFrame("Sniper",1);
			placas[4].SetFrame("Placa_Arma",1);
			needsSocial5=true;
		}
	}

	/// <summary>
	/// Same scheme as sniperLogics, gated by getTwitterStatus and availability index 5.
	/// </summary>
	void shotgunLogics(){
		if(!PlayerData.getTwitterStatus()){
			twitter.position=new Vector3(1000,10000,10000);
			if(PlayerData.isAvailableWeapon(5)){
				weapon6=true;
				blockeds[4].renderer.enabled=false;
				placas[5].SetFrame("Placa_Arma",0);
			
				switch (PlayerData.getLanguage()){
					case Variables.english:
						titles[5].text="Shotgun";
						descriptions[5].text="Power on your hands";
						break;
					case Variables.spanish:
						titles[5].text="Escopeta";
						descriptions[5].text="Potencia en tus manos";
						break;
					case Variables.italian:
						titles[5].text="Fucile";
						descriptions[5].text="Potenza sulle vostre mani";
						break;
				}
			}else{
				weapon6=false;
				blockeds[4].renderer.enabled=true;
				titles[5].text=string.Empty;
				descriptions[5].text=string.Empty;
				weaponAnimations[5].SetFrame("Shotgun",1);
				placas[5].SetFrame("Placa_Arma",1);
			}
		}else{
			weapon6=false;
			weaponAnimations[5].SetFrame("Shotgun",1);
			placas[5].SetFrame("Placa_Arma",1);
			needsSocial6=true;
		}
	}

	void touchListeners(){
		// Only presses made in this frame count; the ray from the main camera reaches 10000 units
		// and the hit collider's name is compared with each panel's name, so these names must be
		// unique.
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
			RaycastHit hit = new RaycastHit();
			
			if (Physics.Raycast(ray, out hit, 10000)) {
				Transform trans = hit.transform;

				// Arma 1
				if (hit.collider.name.Equals(weapons [0].name)) {
					if(weapon1){
						sChapa.Play();
						// Hands the ambient clip position to the Loading scene; the 0.95 scale
						// marks the pressed panel.
						Loading.ambientTime=sAmbient.time;
						trans.localScale = new Vector3(.95f, .95f, .95f);
						Controlador.survivalCode=1;
						// setWeapon reads survivalCode, so it must follow this assignment.
						setWeapon();
						Loading.code = -1;
						Application.LoadLevel("Loading");
					}
				} 
				//Arma 2
				else if (hit.collider.name.Equals(weapons [1].name)) {
					if(weapon2){
						sChapa.Play();
						Loading.ambientTime=sAmbient.time;
						trans.localScale = new Vector3(.95f, .95f, .95f);
						Controlador.survivalCode=2;
						setWeapon();
						Loading.code = -1;
						Application.LoadLevel("Loading");
					}
				} 
				// Arma 3
				else if (hit.collider.name.Equals(weapons [2].name)) {
					if(weapon3){
						sChapa.Play();
						Loading.ambientTime=sAmbient.time;
						trans.localScale = new Vector3(.95f, .95f, .95f);
						Controlador.survivalCode=3;
						setWeapon();
						Loading.code = -1;
						Application.LoadLevel("Loading");
					}
				} 
				// Arma 4
				else if (hit.collider.name.Equals(weapons [3].name)) {
					if(weapon4){
						sChapa.Play();
						Loading.ambientTime=sAmbient.time;
						trans.localScale = new Vector3(.95f, .95f, .95f);
						Controlador.survivalCode=4;
						setWeapon();
						Loading.code = -1;
						Application.LoadLevel("Loading");
					}
				} 
				//Arma 5
				else if (hit.collider.name.Equals(weapons [4].name)) {
					// While gated, a click instantiates socialFacebook under the Content object;
					// goingToFacebook is not set here but through the public goingFacebook.
					if (PlayerData.getFacebookStatus()){
						// Si tiene el social facebook muestro la ventana
						GameObject social=Instantiate(socialFacebook) as GameObject;
						social.transform.parent=GameObject.Find ("Content").transform;
					}else{
						if(weapon5){
							sChapa.Play();
							Loading.ambientTime=sAmbient.time;
							trans.localScale = new Vector3(.95f, .95f, .95f);
							Controlador.survivalCode=5;
							setWeapon();
							Loading.code = -1;
							Application.LoadLevel("Loading");
						}
					}
				} 
				//Arma 6
				else if (hit.collider.name.Equals(weapons [5].name)) {
					if (PlayerData.getTwitterStatus()){
						// Set before opening the external page so OnApplicationFocus can unlock
						// the shotgun when the player comes back.
						goingToTwitter=true;
						Application.OpenURL("https://twitter.com/example_game");
					}else{
						Debug.Log("No Necesita social");
						if(weapon6){
							sChapa.Play();
							Loading.ambientTime=sAmbient.time;
							trans.localScale = new Vector3(.95f, .95f, .95f);
							Controlador.survivalCode=6;
							setWeapon();
							Loading.code = -1;
							Application.LoadLevel("Loading");
						}
					}
				}
				//Atras
				else if (hit.collider.name.Equals("Back")){
					// Back stores the ambient position for MainMenuCam, shows the pressed frame of
					// the Back sprite and returns to the main menu.
					sMadera.Play();
					MainMenuCam.ambientTime=sAmbient.time;
					GameObject.Find("Back").GetComponent<exSpriteAnimation>().SetFrame("Atras",1);
					Application.LoadLevel("MainMenu");
				}
			}
		}
	}

	/// <summary>
	/// Maps survivalCode 1 to 6 to the weapon names that Estats compares against; any other code
	/// leaves the stored weapon unchanged.
	/// </summary>
	void setWeapon(){
		switch(Controlador.survivalCode){
		case 1:
			PlayerData.setSelectedWeapon("PISTOLA");
			break;
		case 2:
			PlayerData.setSelectedWeapon("KATANA");
			break;
		case 3:
			PlayerData.setSelectedWeapon("AK47");
			break;
		case 4:
			PlayerData.setSelectedWeapon("MP5");
			break;
		case 5:
			PlayerData.setSelectedWeapon("SNIPER");
			break;
		case 6:
			PlayerData.setSelectedWeapon("SHOTGUN");
			break;
		}
	}

	/// <summary>
	/// Records the social step, moves the button away and raises the sniper sprite, then rebuilds
	/// panel 5 from isAvailableWeapon(4); if it is still unavailable, the title and description
	/// renderers are switched off rather than cleared, and the blocked label, blockeds[3], is
	/// shown.
	/// </summary>
	void desbloquearFacebook(){
		PlayerData.setFacebookStatus();
		facebook.position=new Vector3(100000,10000000,10000000);
		armas[4].localPosition=new Vector3(armas[4].localPosition.x,weapon5UnlockPosition,armas[4].localPosition.z);
		weapon5=PlayerData.isAvailableWeapon(4);
		
		// Si est? desbloqueado
		if(PlayerData.isAvailableWeapon(4)){
			blockeds[3].renderer.enabled=false;
			placas[4].SetFrame("Placa_Arma",0);
			weaponAnimations[4].SetFrame("Sniper",0);
		}else{
			
			descriptions[4].renderer.enabled=false;
			titles[4].renderer.enabled=false;
			blockeds[3].renderer.enabled=true;
			placas[4].SetFrame("Placa_Arma",1);
			weaponAnimations[4].SetFrame("Sniper",1);
		}
	}

	/// <summary>
	/// Mirror of desbloquearFacebook for the shotgun panel 6, using blockeds[4] and availability
	/// index 5.
	/// </summary>
	void desbloquearTwitter(){
		PlayerData.setTwitterStatus();
		twitter.position=new Vector3(100000,10000000,10000000);
		armas[5].localPosition=new Vector3(armas[5].localPosition.x,weapon6UnlockPosition,armas[5].localPosition.z);
		weapon6=PlayerData.isAvailableWeapon(5);
		
		// Si est? desbloqueado
		if(PlayerData.isAvailableWeapon(5)){
			blockeds[4].renderer.enabled=false;
			placas[5].SetFrame("Placa_Arma",0);
			weaponAnimations[5].SetFrame("Shotgun",0);
		}else{
			
			descriptions[5].renderer.enabled=false;
			titles[5].renderer.enabled=false;
			blockeds[4].renderer.enabled=true;
			placas[5].SetFrame("Placa_Arma",1);
			weaponAnimations[5].SetFrame("Shotgun",1);
		}
	}

	/// <summary>
	/// Public hooks that mark a pending social step before the app loses focus.
	/// </summary>
	public void goingTwitter(){
		goingToTwitter=true;
	}

	public void goingFacebook(){
		goingToFacebook=true;
	}

	/// <summary>
	/// Picks the widest banner that leaves more than 2 pixels beside the back button. Example:
	/// width 1280, Density 2 and back width 100 give 1280-1456-100, which is negative, then
	/// 1280-936-100 = 244, so IABBanner. If none fits, the default Banner is kept.
	/// </summary>
	void setAdmobBanner(){
		float backSpace=GameObject.Find ("Back").GetComponent<exSprite>().width;
		float blankSpace = 0;
		AdSize adSize=AdSize.Banner;

		if(((Screen.width) - (728 * DisplayMetricsAndroid.Density)-backSpace)>2){
			adSize = AdSize.Banner728x90;
			blankSpace = Screen.width - (728 * DisplayMetricsAndroid.Density)-backSpace;

		}else if(((Screen.width) - (468 * DisplayMetricsAndroid.Density)-backSpace)>2){
			adSize = AdSize.IABBanner;
			blankSpace = Screen.width - (468 * DisplayMetricsAndroid.Density)-backSpace;

		}else if(((Screen.width) - (320 * DisplayMetricsAndroid.Density)-backSpace)>2){
			adSize = AdSize.Banner;
			blankSpace = Screen.width - (320 * DisplayMetricsAndroid.Density)-backSpace;

		}
		//Creacion del banner de admob
		AdmobPlugin.CreateBanner(adSize,AdPosition.BOTTOM_RIGHT);
	}
}
