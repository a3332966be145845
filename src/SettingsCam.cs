/*
 * Runs the settings screen. It reads the stored ambient volume, effects volume, sensibility and
 * language from PlayerData. The three levels appear as selectors placed along horizontal bars, and
 * the language appears as one highlighted flag. Start must fetch references and compute the bar
 * limits before reading the config, because the selector positions are derived from those limits.
 * Each frame, input is turned into drag flags, language changes or navigation. Only Save writes
 * the edited values back through PlayerData; Back and Escape leave the stored settings as they
 * were. An ad banner sized to fit beside the buttons is created on entry.
 */
using UnityEngine;
using Plugins.Admob;
using AssemblyCSharp;

public class SettingsCam : MonoBehaviour {
	
	/// <summary>
	/// Bar ends in world x for each slider. getObjectReferences overwrites these initial values
	/// with width-scaled ones before any selector is placed.
	/// </summary>
	float LIMIT_INIT_AMBIENT = -158.7f;
	float LIMIT_FIN_AMBIENT = 458.5f;
	
	float LIMIT_INIT_EFFECTS = 141.2133f;
	float LIMIT_FIN_EFFECTS =  458.5f;
	
	float LIMIT_INIT_SENS = 141.2133f;
	float LIMIT_FIN_SENS =  458.5f;
	
	TextMesh[] titles;
	
	TextMesh title;
	TextMesh saveText;
	TextMesh backText;
	Transform ambientSelector;
	Transform effectsSelector;
	Transform sensibilitySelector;
	GameObject spanish;
	GameObject english;
	GameObject italian;
	exSpriteAnimation save;
	exSpriteAnimation back;
	
	float ambientSoundLevel;
	float effectsSoundLevel;
	float sensibility;
	int selectedLanguage;
	
	/// <summary>
	/// Drag flags. A press on a bar sets its flag and release clears it; while a flag is set,
	/// pointer movement moves that bar's selector.
	/// </summary>
	bool ambientSelectorTouch = false;
	bool effectsSelectorTouch = false;
	bool sensibilitySelectorTouch = false;
	
	AudioSource sAmbient, sMadera, sChapa;
	
	
	public static float ambientTime = 0;
	
	void Start () {
		FullResolution.apply(camera);
		getObjectReferences();
		getConfigValues();
		translateElements();
		// Destroys the banner from the previous scene before setAdmobBanner creates one sized for
		// this screen's buttons.
		AdmobPlugin.DestroyBanner();
		setAdmobBanner();
		
	}
	
	void Update () {
		touchListeners();
		// Escape returns to the main menu without calling saveData, so unsaved edits are dropped.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel ("MainMenu");
	    }
	}
	
	void getObjectReferences() {
		// The AudioSources are taken by component order: the ambient loop, then the sound for Back
		// and Save, then the sound for language taps. Reordering them on the object swaps these
		// roles, and fewer than three throws here.
		AudioSource[] aSources = GetComponents<AudioSource>();
		sAmbient = aSources[0];
		sMadera = aSources[1];
		sChapa = aSources[2];
		SoundFactory.manageSoundVolume(sAmbient, "ambient");
		SoundFactory.manageSoundVolume(sMadera, "effect");
		SoundFactory.manageSoundVolume(sChapa, "effect");
		
		titles = new TextMesh[4];
		titles[0] = GameObject.Find("LanguageText").GetComponent<TextMesh>();
		titles[1] = GameObject.Find("AmbientSoundText").GetComponent<TextMesh>();
		titles[2] = GameObject.Find("EffectsSoundText").GetComponent<TextMesh>();
		titles[3] = GameObject.Find("SensibilityText").GetComponent<TextMesh>();
		
		title = GameObject.Find("TitleText").GetComponent<TextMesh>();
		saveText = GameObject.Find("SaveText").GetComponent<TextMesh>();
		backText = GameObject.Find("BackText").GetComponent<TextMesh>();
		english = GameObject.Find("English");
		spanish = GameObject.Find("Spanish");
		italian = GameObject.Find("Italian");
		save = GameObject.Find("Save").GetComponent<exSpriteAnimation>();
		back = GameObject.Find("Back").GetComponent<exSpriteAnimation>();
		ambientSelector = GameObject.Find("AmbientSoundBar/Selector").GetComponent<Transform>();
		effectsSelector = GameObject.Find("EffectsSoundBar/Selector").GetComponent<Transform>();
		sensibilitySelector = GameObject.Find("SensibilityBar/Selector").GetComponent<Transform>();
		
		// Limits scale linearly with screen width against a 1024-pixel reference. At width 1024 a
		// bar spans x 140.4 to 459.5; at 2048 it spans 280.8 to 919.
		LIMIT_INIT_AMBIENT = 140.4f* ((float)Screen.width / 1024);
		LIMIT_INIT_EFFECTS = 140.4f* ((float)Screen.width / 1024);
		LIMIT_INIT_SENS = 140.4f* ((float)Screen.width / 1024);
		LIMIT_FIN_AMBIENT = 459.5f* ((float)Screen.width / 1024);
		LIMIT_FIN_EFFECTS = 459.5f* ((float)Screen.width / 1024);
		LIMIT_FIN_SENS = 459.5f* ((float)Screen.width / 1024);
	}
	
	void getConfigValues() {
		ambientSoundLevel = PlayerData.getSoundAmbient();
		effectsSoundLevel = PlayerData.getSoundEffects();
		sensibility = PlayerData.getSensibility();
		selectedLanguage = PlayerData.getLanguage();
		// setLanguage also stores the value in selectedLanguage, so Save writes back the same
		// language when the user changes nothing.
		setLanguage(selectedLanguage);
		setAmbientSound();
		setEffectsSound();
		setSensibility();
	}
	
	void setLanguage(int language) {
		// The chosen flag shows frame 1 and the others frame 0. A value matching no case leaves
		// all frames as they were, but it is still stored in selectedLanguage.
		switch(language) {
		case Variables.english:
			spanish.GetComponent<exSpriteAnimation>().SetFrame("spanish", 0);
			english.GetComponent<exSpriteAnimation>().SetFrame("english", 1);
			italian.GetComponent<exSpriteAnimation>().SetFrame("italian", 0);
			break;
		case Variables.spanish:
			spanish.GetComponent<exSpriteAnimation>().SetFrame("spanish", 1);
			english.GetComponent<exSpriteAnimation>().SetFrame("english", 0);
			italian.GetComponent<exSpriteAnimation>().SetFrame("italian", 0);
			break;
		case Variables.italian:
			spanish.GetComponent<exSpriteAnimation>().SetFrame("spanish", 0);
			english.GetComponent<exSpriteAnimation>().SetFrame("english", 0);
			italian.GetComponent<exSpriteAnimation>().SetFrame("italian", 1);
			break;
		}
		selectedLanguage = language;
	}
	
	void setAmbientSound() {
		// Maps a 0..1 level linearly onto the bar. At width 1024, level 0.5 gives 140.4 + 0.5 ×
		// 319.1 = 299.95. Only x changes; y and z are kept.
		float posSelector = ambientSoundLevel * (LIMIT_FIN_AMBIENT - LIMIT_INIT_AMBIENT) + LIMIT_INIT_AMBIENT; 
		ambientSelector.position = new Vector3(posSelector, ambientSelector.position.y, ambientSelector.position.z);
	}
	
	void setEffectsSound() {
		float posSelector = effectsSoundLevel * (LIMIT_FIN_EFFECTS - LIMIT_INIT_EFFECTS) + LIMIT_INIT_EFFECTS;
		effectsSelector.position = new Vector3(posSelector, effectsSelector.position.y, effectsSelector.position.z);
	}
	
	void setSensibility() {
		float posSelector = sensibility * (LIMIT_FIN_SENS - LIMIT_INIT_SENS) + LIMIT_INIT_SENS;
		sensibilitySelector.position = new Vector3(posSelector, sensibilitySelector.position.y, sensibilitySelector.position.z);
	}
	
	void moveAmbientSelector(Vector3 point) {
		Vector3 posActual = ambientSelector.position;
		// increment is the pointer's x minus the selector's x, so a move places the selector
		// exactly under the pointer. A target outside the bar limits is ignored: the selector
		// stays where it was rather than snapping to the end.
		float increment = point.x - posActual.x;
		if(increment + ambientSelector.position.x >=LIMIT_INIT_AMBIENT) {
			if(increment + ambientSelector.position.x <=LIMIT_FIN_AMBIENT) {
				ambientSelector.position = new Vector3(ambientSelector.position.x + increment,
			                                      ambientSelector.position.y, ambientSelector.position.z);
			}
		}
		// The level is recomputed from the selector's position even when it did not move, as the
		// inverse of setAmbientSound. For example, x 299.95 at width 1024 gives back 0.5.
		float newPosAmbientSelector = ambientSelector.position.x;
		ambientSoundLevel = ( newPosAmbientSelector - LIMIT_INIT_AMBIENT) / (LIMIT_FIN_AMBIENT - LIMIT_INIT_AMBIENT);
	}
	
	/// <summary>
	/// Uses the same placement and inverse mapping as moveAmbientSelector, against the effects
	/// limits; moveSensibilitySelector does the same for the sensibility bar.
	/// </summary>
	void moveEffectsSelector(Vector3 point) {
		Vector3 posActual = effectsSelector.position;
		float increment = point.x - posActual.x;
		if(increment + effectsSelector.position.x >=LIMIT_INIT_EFFECTS) {
			if(increment + effectsSelector.position.x <=LIMIT_FIN_EFFECTS) {
				effectsSelector.position = new Vector3(effectsSelector.position.x + increment,
			                                           effectsSelector.position.y,
			                                           effectsSelector.position.z);
			}
		}
		float newPosEffectSelector = effectsSelector.position.x;
		effectsSoundLevel = (newPosEffectSelector - LIMIT_INIT_EFFECTS)/(LIMIT_FIN_EFFECTS - LIMIT_INIT_EFFECTS);
	}
	
	void moveSensibilitySelector(Vector3 point) {
		Vector3 posActual = sensibilitySelector.position;
		float increment = point.x - posActual.x;
		if(increment + sensibilitySelector.position.x >=LIMIT_INIT_SENS) {
			if(increment + sensibilitySelector.position.x <=LIMIT_FIN_SENS) {
				sensibilitySelector.position = new Vector3(sensibilitySelector.position.x + increment,
				                                       sensibilitySelector.position.y,
				                                       sensibilitySelector.position.z);
			}
		}
		float newPosSensibilitySelector = sensibilitySelector.position.x;
		sensibility = (newPosSensibilitySelector - LIMIT_INIT_SENS)/(LIMIT_FIN_SENS - LIMIT_INIT_SENS);
	}
	
	void touchListeners() {
		if (Input.GetMouseButtonDown (0)){ 
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// The press ray reaches 1000 units. The first collider hit decides the action by its
			// GameObject name, so renaming a bar, flag or button in the scene stops it from
			// responding here.
			if(Physics.Raycast(ray, out hit, 1000)){
				if(hit.collider.name.Equals("AmbientSoundBar")) {
					ambientSelectorTouch = true;
				} else if(hit.collider.name.Equals("EffectsSoundBar")) {
					effectsSelectorTouch = true;
				} else if(hit.collider.name.Equals("SensibilityBar")) {
					sensibilitySelectorTouch = true;
				} else if(hit.collider.name.Equals("Spanish")) {
					sChapa.Play();
					setLanguage(Variables.spanish);
				} else if(hit.collider.name.Equals("English")) {
					sChapa.Play();
					setLanguage(Variables.english);
				} else if(hit.collider.name.Equals("Italian")) {
					sChapa.Play();
					setLanguage(Variables.italian);
				} else if(hit.collider.name.Equals("Back")) {
					sMadera.Play();
					// Hands the ambient track's playback position to the main menu, so its music
					// continues from the same point after the scene load.
					MainMenuCam.ambientTime = sAmbient.time;
					back.SetFrame("BackButton", 1);
					Application.LoadLevel("MainMenu");
				} else if(hit.collider.name.Equals("Save")) {
					sMadera.Play();
					MainMenuCam.ambientTime = sAmbient.time;
					save.SetFrame("save", 1);
					// Values are written before LoadLevel so the main menu reads the edited
					// settings; the Back branch skips this step.
					saveData();
					Application.LoadLevel("MainMenu");
				}
			}
		}
		
		// Release clears every drag flag, which ends any slider drag.
		if(Input.GetMouseButtonUp (0)) {
			ambientSelectorTouch = false;
			effectsSelectorTouch = false;
			sensibilitySelectorTouch = false; 
		}
		
		if(Input.GetMouseButton(0)) {
			// If more than one flag were set, ambient would take priority, then effects, then
			// sensibility. The selector follows the point where a fresh ray hits any collider; if
			// the pointer is over nothing, the selector does not move that frame.
			if(ambientSelectorTouch || effectsSelectorTouch || sensibilitySelectorTouch) {
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit = new RaycastHit();
			    if(Physics.Raycast(ray, out hit, 1000)){ 
					if(ambientSelectorTouch) {
						moveAmbientSelector(hit.point);
					} else if(effectsSelectorTouch) {
						moveEffectsSelector(hit.point);
					} else {
						moveSensibilitySelector(hit.point);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Persists the four edited values; it is called only from the Save branch.
	/// </summary>
	void saveData() {
		PlayerData.setSoundAmbient(ambientSoundLevel);
		PlayerData.setSoundEffects(effectsSoundLevel);
		PlayerData.setSensibility(sensibility);
		PlayerData.setLanguage(selectedLanguage);
	}
	
	void translateElements() {
		// Labels follow the language stored in PlayerData, not selectedLanguage. Tapping a flag
		// therefore does not retranslate this screen; the new text appears only after Save has
		// stored the language and the screen is loaded again.
		switch(PlayerData.getLanguage()) {
		case Variables.english:
			backText.text = "BACK";
			saveText.text = "SAVE";
			title.text = "Settings";
			titles[0].text = "Language";
			titles[1].text = "Ambient Sound";
			titles[2].text = "Effects Sound";
			titles[3].text = "Sensibility";
			break;
		case Variables.spanish:
			backText.text = "ATRÁS";
			saveText.text = "GUARDAR";
			title.text = "Configuración";
			titles[0].text = "Idioma";
			titles[1].text = "Sonido Ambiente";
			titles[2].text = "Efectos de Sonido";
			titles[3].text = "Sensibilidad";
			break;
		case Variables.italian:
			backText.text = "IDETRO";
			saveText.text = "SALVA";
			title.text = "Regolazioni";
			titles[0].text = "Idioma";
			titles[1].text = "Suono D'ambiente";
			titles[2].text = "Effetti Sonori";
			titles[3].text = "Sensibilità";
			break;
		}
	}
	
	void setAdmobBanner() {
		float goBackwidth = GameObject.Find("Back").GetComponent<exSprite>().width;
		float doneWidth = GameObject.Find("Save").GetComponent<exSprite>().width;
		
		float blankSpace = 0;
		AdSize adSize;
		// Tries ad widths of 728, 468 and 320 density-scaled units, largest first, and takes the
		// first that leaves more than 2 units beside the Back and Save sprites. Example: screen
		// width 1280, density 1 and two sprites 200 wide give 1280 − 728 − 400 = 152, so
		// LEADERBOARD is chosen. When none fits, BANNER is used anyway.
		if((Screen.width - (728f * DisplayMetricsAndroid.Density) - goBackwidth - doneWidth)>2) {
			adSize = AdSize.LEADERBOARD;
			blankSpace = Screen.width - (728f * DisplayMetricsAndroid.Density) - goBackwidth - doneWidth;
		} else if((Screen.width - (468f * DisplayMetricsAndroid.Density) - goBackwidth - doneWidth) >2) {
			adSize = AdSize.FULL_BANNER;
			blankSpace = Screen.width - (468f * DisplayMetricsAndroid.Density) - goBackwidth - doneWidth;
		} else if((Screen.width - (320f * DisplayMetricsAndroid.Density) - goBackwidth - doneWidth) >2){
			adSize = AdSize.BANNER;
			blankSpace = Screen.width - (320f * DisplayMetricsAndroid.Density) - goBackwidth - doneWidth;
		} else {
			adSize = AdSize.BANNER;
		}
		AdmobPlugin.CreateBanner(adSize,AdPosition.BOTTOM_CENTER);
	}
}
