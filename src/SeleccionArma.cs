/*
 * Runs a weapon picker screen where a sign plate slides off one side of the screen and back in
 * from the other to step through six weapons. Start wires up scene objects, shows the last
 * unlocked weapon and computes the off-screen x positions, and each Update then handles clicks,
 * advances whichever slide is running and redraws the plate when asked. Clicks on Previous or Next
 * move actualIndex by one and start a slide. The slide raises putInformation while the plate is
 * off screen, and putWeaponInfo wraps the index and draws the weapon as locked or unlocked. Play
 * stores the chosen weapon and loads the story menu only for an unlocked weapon while no slide is
 * running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Plugins.Admob;

public class SeleccionArma : MonoBehaviour {

	/// <summary>
	/// Offset into the ambient track, read once in getObjectReferences so the music starts from
	/// that point. Nothing in this class writes it.
	/// </summary>
	public static float ambientTime = 0;
	private GameObject m1911;
	private GameObject katana;
	private GameObject ak47;
	private GameObject sniper;
	private GameObject shotgun;
	private GameObject mp5;
	private Transform placa;
	/// <summary>
	/// Frame 0 of this animation is the normal plate and frame 1 is the locked plate, as set by
	/// showUnlocked and showLocked.
	/// </summary>
	private exSpriteAnimation placaAnimation;
	private TextMesh weaponName;
	private TextMesh description;
	/// <summary>
	/// Text shown only while a locked weapon is on the plate. showUnlocked hides its renderer and
	/// showLocked shows it.
	/// </summary>
	private TextMesh blocked;
	/// <summary>
	/// Slide state. Each direction has a first phase that moves the plate off screen and a second
	/// phase that brings it back to the centre. movingNext and movingPrev stay true from the click
	/// until the second phase ends, and they block new clicks and the other direction's mover.
	/// </summary>
	private bool firstMoveNext;
	private bool secondMoveNext;
	private bool firstMovePrev;
	private bool secondMovePrev;
	/// <summary>
	/// Set when the plate reaches its off-screen limit, and again when a Next slide finishes.
	/// putWeaponInfo consumes it later in the same Update.
	/// </summary>
	private bool putInformation;
	private bool movingNext;
	private bool movingPrev;
	/// <summary>
	/// Index into weaponsOrder and the switch cases, 0 to 5. Between a click and the plate reaching
	/// off screen it can hold -1 or 6; putWeaponInfo wraps it to 5 or 0.
	/// </summary>
	private int actualIndex;
	/// <summary>
	/// Taken from the first three AudioSource components in component order: ambient music, the
	/// slide sound, and the sound played on Back and Play presses.
	/// </summary>
	private AudioSource sAmbient;
	private AudioSource sSlide;
	private AudioSource sMadera;
	/// <summary>
	/// Button currently shrunk by disminuirTamano, restored by the aumentarTamano coroutine.
	/// </summary>
	private GameObject buttonToUpScale;
	/// <summary>
	/// Depth given to every weapon not on display. The displayed weapon is set to z -62 instead.
	/// </summary>
	private float hidenZ=937.0796f;
	/// <summary>
	/// The starting values are replaced in Start before any Update runs, so only the computed
	/// values are used by the slides.
	/// </summary>
	private float LIMIT_PLACA_LEFT=-876.7677f;
	private float POSITION_RIGHT = 876.244f;
	/// <summary>
	/// Keys passed to PlayerData.isUnlockedWeapon, indexed like actualIndex. The order must match
	/// the case numbers in the show and text methods and in setSelectedWeapon.
	/// </summary>
	private string[] weaponsOrder=new string[6];	
	
	/// <summary>
	/// Order matters here. References must be found before showUnlocked moves the weapons, and
	/// weaponsOrder must be filled before putWeaponInfo first reads it.
	/// </summary>
	void Start () {
		
		FullResolution.apply(camera);
		getObjectReferences();
		orderWeapons();
		// Opens on the last unlocked weapon, which showUnlocked then draws as unlocked without
		// checking it.
		actualIndex=PlayerData.getLastUnlockedWeapon();
		showUnlocked(actualIndex);
		translateElements();
		setAdmobBanner();

		// Off-screen limits are half the screen width plus the plate width on each side. With a
		// width of 800 and a plate 300 wide, POSITION_RIGHT is 400 + 300 = 700 and
		// LIMIT_PLACA_LEFT is -700.
		POSITION_RIGHT=Screen.width/2f+placa.GetComponent<exSprite>().width;
		LIMIT_PLACA_LEFT =Screen.width/2f*-1+placa.GetComponent<exSprite>().width*-1;
	}

	/// <summary>
	/// Clicks are read first, so a slide started this frame also takes its first 40-unit step in
	/// this same frame.
	/// </summary>
	void Update(){
		
		touchListeners();
		// Only one of the two movers acts at a time, because each one does nothing while the other
		// direction is flagged as moving.
		movePlacaNext();
		movePlacaPrev();
		putWeaponInfo();
		
		// In Unity the Android back key arrives as Escape. Unlike the Back button, this path does
		// not copy the ambient time to CampaignCam.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("CampaignMode");
		}	
	}
	
	private void getObjectReferences(){

		// Needs at least three AudioSource components on this object, in the order ambient, slide,
		// press.
		AudioSource [] allSources=GetComponents<AudioSource>();
		sAmbient=allSources[0];
		sSlide=allSources[1];
		sMadera=allSources[2];
		SoundFactory.manageSoundVolume(sAmbient,"ambient");
		SoundFactory.manageSoundVolume(sSlide,"effect");
		SoundFactory.manageSoundVolume(sMadera,"effect");
		sAmbient.time=ambientTime;
		m1911=GameObject.Find ("M1911");
		katana= GameObject.Find ("Katana");
		sniper= GameObject.Find ("Sniper");
		shotgun= GameObject.Find ("Shotgun");
		mp5= GameObject.Find ("MP5");
		ak47= GameObject.Find ("AK47");
		// Position and animation both come from the same "Placa" object, looked up twice by name.
		placa= GameObject.Find ("Placa").GetComponent<Transform>();
		placaAnimation= GameObject.Find("Placa").GetComponent<exSpriteAnimation>();
		weaponName= GameObject.Find ("Name").GetComponent<TextMesh>();
		description= GameObject.Find ("Description").GetComponent<TextMesh>();
		blocked= GameObject.Find("Blocked").GetComponent<TextMesh>();
	}
	
	/// <summary>
	/// Overwrites the Blocked, Back and Play labels with the current language. Any language without
	/// a case keeps whatever text the scene already has.
	/// </summary>
	private void translateElements(){
		switch(PlayerData.getLanguage()){
		case Variables.english:
			GameObject.Find("Blocked").GetComponent<TextMesh>().text= "BLOCKED";
			GameObject.Find("BackText").GetComponent<TextMesh>().text= "BACK";
			GameObject.Find("PlayText").GetComponent<TextMesh>().text= "PLAY";
			break;
		case Variables.spanish:
			GameObject.Find("Blocked").GetComponent<TextMesh>().text= "BLOQUEADO";
			GameObject.Find("BackText").GetComponent<TextMesh>().text= "ATRÁS";
			GameObject.Find("PlayText").GetComponent<TextMesh>().text= "JUGAR";
			break;
		case Variables.italian:
			GameObject.Find("Blocked").GetComponent<TextMesh>().text= "BLOCCATO";
			GameObject.Find("BackText").GetComponent<TextMesh>().text= "RITORNI";
			GameObject.Find("PlayText").GetComponent<TextMesh>().text= "GIOCO";
			break;
		default:
			break;
		}

	}
	
	private void orderWeapons(){
		weaponsOrder[0]="m1911";
		weaponsOrder[1]="katana";
		weaponsOrder[2]="ak47";
		weaponsOrder[3]="mp5";
		weaponsOrder[4]="sniper";
		weaponsOrder[5]="shotgun";
	}
	
	/// <summary>
	/// Draws a weapon as locked. The plate and the weapon sprite switch to frame 1, the Blocked
	/// label shows, and name and description are blanked. Only the chosen weapon is moved to z -62,
	/// and the rest go to hidenZ.
	/// </summary>
	private void showLocked(int weapon){
		placaAnimation.SetFrame("Placa",1);
		blocked.renderer.enabled=true;
		weaponName.text=string.Empty;
		description.text=string.Empty;
		// An index outside 0 to 5 falls to default and leaves every weapon where it was.
		switch(weapon){
		case 0:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, -62);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, hidenZ);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, hidenZ);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, hidenZ);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, hidenZ);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, hidenZ);		
			m1911.GetComponent<exSpriteAnimation>().SetFrame("M1911", 1);
			break;
		case 1:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, hidenZ);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, -62);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, hidenZ);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, hidenZ);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, hidenZ);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, hidenZ);
			katana.GetComponent<exSpriteAnimation>().SetFrame("Katana", 1);
			break;
		case 2:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, hidenZ);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, hidenZ);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, hidenZ);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, -62);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, hidenZ);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, hidenZ);
			ak47.GetComponent<exSpriteAnimation>().SetFrame("AK47", 1);
			break;
		case 3:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, hidenZ);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, hidenZ);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, hidenZ);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, hidenZ);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, hidenZ);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, -62);
			mp5.GetComponent<exSpriteAnimation>().SetFrame("Mp5", 1);
			break;
		case 4:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, hidenZ);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, hidenZ);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, hidenZ);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, hidenZ);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, -62);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, hidenZ);
			sniper.GetComponent<exSpriteAnimation>().SetFrame("Sniper", 1);
			break;
		case 5:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, hidenZ);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, hidenZ);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, -62);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, hidenZ);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, hidenZ);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, hidenZ);
			shotgun.GetComponent<exSpriteAnimation>().SetFrame("Shotgun", 1);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Draws a weapon as unlocked, the mirror of showLocked with frame 0. The name and description
	/// come from switchText at the end.
	/// </summary>
	private void showUnlocked(int weapon){	
		placaAnimation.SetFrame("Placa",0);
		blocked.renderer.enabled=false;
		switch(weapon){
		case 0:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, -62);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, hidenZ);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, hidenZ);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, hidenZ);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, hidenZ);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, hidenZ);		
			m1911.GetComponent<exSpriteAnimation>().SetFrame("M1911", 0);
			break;
		case 1:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, hidenZ);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, -62);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, hidenZ);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, hidenZ);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, hidenZ);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, hidenZ);
			katana.GetComponent<exSpriteAnimation>().SetFrame("Katana", 0);
			break;
		case 2:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, hidenZ);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, hidenZ);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, hidenZ);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, -62);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, hidenZ);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, hidenZ);
			ak47.GetComponent<exSpriteAnimation>().SetFrame("AK47", 0);
			break;
		case 3:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, hidenZ);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, hidenZ);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, hidenZ);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, hidenZ);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, hidenZ);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, -62);
			mp5.GetComponent<exSpriteAnimation>().SetFrame("Mp5", 0);
			break;
		case 4:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, hidenZ);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, hidenZ);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, hidenZ);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, hidenZ);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, -62);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, hidenZ);
			sniper.GetComponent<exSpriteAnimation>().SetFrame("Sniper", 0);
			break;
		case 5:
			m1911.transform.position= new Vector3(m1911.transform.position.x, m1911.transform.position.y, hidenZ);
			katana.transform.position= new Vector3(katana.transform.position.x, katana.transform.position.y, hidenZ);
			shotgun.transform.position= new Vector3(shotgun.transform.position.x, shotgun.transform.position.y, -62);
			ak47.transform.position= new Vector3(ak47.transform.position.x, ak47.transform.position.y, hidenZ);
			sniper.transform.position= new Vector3(sniper.transform.position.x, sniper.transform.position.y, hidenZ);
			mp5.transform.position= new Vector3(mp5.transform.position.x, mp5.transform.position.y, hidenZ);
			shotgun.GetComponent<exSpriteAnimation>().SetFrame("Shotgun", 0);
			break;
		default:
			break;
		}
		// If the language has no case in switchText, the name and description stay as they were,
		// which may be blank after showLocked.
		switchText(weapon);
	}
	
	/// <summary>
	/// Chooses the text table for the current language. The three tables use the same 0 to 5
	/// numbering as weaponsOrder.
	/// </summary>
	private void switchText(int weapon){
		switch (PlayerData.getLanguage()){
		case Variables.english:
			weaponEnglishText(weapon);
			break;
		case Variables.spanish:
			weaponSpanishText(weapon);
			break;
		case Variables.italian:
			weaponItalianText(weapon);
			break;
		default:
			break;
		}
	}
	
	private void weaponEnglishText(int weapon){
		switch(weapon){
		case 0:
			weaponName.text="M1911";
			description.text="Better than nothing...";
			break;
		case 1:
			weaponName.text="Katana";
			description.text="Kill them smoothly";
			break;
		case 2:
			weaponName.text="AK47";
			description.text="For when it is put difficult";
			break;
		case 3:
			weaponName.text="MP5";
			description.text="Storm of bullets" ;
			break;
		case 4:
			weaponName.text="Sniper";
			description.text="They will fear to you to kilometers";
			break;
		case 5:
			weaponName.text="Shotgun";
			description.text="Power on your hands";
			break;
		default:
			break;
		}
	}
	
	private void weaponSpanishText(int weapon){
		switch(weapon){
		case 0:
			weaponName.text="M1911";
			description.text="Mejor que no llevar nada...";
			break;
		case 1:
			weaponName.text="Katana";
			description.text="Mátalos suavemente";
			break;
		case 2:
			weaponName.text="AK47";
			description.text="Para cuando la cosa se ponga negra";
			break;
		case 3:
			weaponName.text="MP5";
			description.text="Tormenta de balas" ;
			break;
		case 4:
			weaponName.text="Francotirador";
			description.text="Te temerán a kilómetros";
			break;
		case 5:
			weaponName.text="Escopeta";
			description.text="Potencia en tus manos";
			break;
		default:
			break;
		}
	}
	
	private void weaponItalianText(int weapon){
		switch(weapon){
		case 0:
			weaponName.text="M1911";
			description.text="Migliori che niente...";
			break;
		case 1:
			weaponName.text="Katana";
			description.text="Uccidali uniformemente";
			break;
		case 2:
			weaponName.text="AK47";
			description.text="Per quando è difficile messo";
			break;
		case 3:
			weaponName.text="MP5";
			description.text="Tempesta dei richiami" ;
			break;
		case 4:
			weaponName.text="Tiratore franco";
			description.text="Temeranno a voi ai chilometri";
			break;
		case 5:
			weaponName.text="Fucile";
			description.text="Potenza sulle vostre mani";
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Next slide. The plate moves left 40 units per frame until x is at or below LIMIT_PLACA_LEFT,
	/// then jumps to POSITION_RIGHT and moves left again until x is at or below 0.
	/// </summary>
	private void movePlacaNext(){
		if(!movingPrev){
			if(firstMoveNext){
				// The step and the limit check run in the same frame, so the jump happens on the
				// frame the plate first passes the limit.
				if(placa.position.x >= LIMIT_PLACA_LEFT){
					placa.position= new Vector3(placa.position.x-40, placa.position.y, placa.position.z);
				}
			}
			if(firstMoveNext){
				if(placa.position.x <= LIMIT_PLACA_LEFT){
					// The plate is off screen here, so putInformation lets putWeaponInfo swap in
					// the new weapon before it slides back in.
					placa.position= new Vector3(POSITION_RIGHT, placa.position.y, placa.position.z);
					firstMoveNext=false;
					secondMoveNext=true;
					putInformation=true;
				}	
			}
			// This also runs in the jump frame, so the plate is already 40 units inside
			// POSITION_RIGHT after that frame.
			if(secondMoveNext){
				if(placa.position.x >= 0){
					placa.position= new Vector3(placa.position.x-40, placa.position.y, placa.position.z);
				}
			}
			if(secondMoveNext){
				// The plate stops on the first step at or below 0 and is not snapped to 0. From
				// 700, the steps run 660, 620, … 20, -20, and it stops at -20.
				if(placa.position.x <= 0){
					secondMoveNext=false;
					// A second redraw when the slide ends. It has no effect on actualIndex here,
					// since that was already wrapped at the first redraw.
					putInformation=true;
					movingNext=false;
				}
			}
		}
	}
	
	/// <summary>
	/// Previous slide, the mirror of movePlacaNext. The plate moves right 40 per frame past
	/// POSITION_RIGHT, jumps to LIMIT_PLACA_LEFT, then moves right until x is at or above 0.
	/// </summary>
	private void movePlacaPrev(){
		if(!movingNext){
			if(firstMovePrev){
				if(placa.position.x <= POSITION_RIGHT){
					placa.position= new Vector3(placa.position.x+40, placa.position.y, placa.position.z);
				}	
			}
			if(firstMovePrev){
				if(placa.position.x >= POSITION_RIGHT){
					// Jumps to the far left while off screen and asks for the redraw with the
					// decremented index.
					placa.position= new Vector3(LIMIT_PLACA_LEFT, placa.position.y, placa.position.z);
					firstMovePrev=false;
					secondMovePrev=true;
					putInformation=true;
				}	
			}
			// The test here is strictly below 0. The stop below uses at or above 0, so the plate
			// may end up to 40 units right of centre.
			if(secondMovePrev){
				if(placa.position.x < 0){
					placa.position= new Vector3(placa.position.x+40, placa.position.y, placa.position.z);
				}
			}
			if(secondMovePrev){
				// Unlike the Next slide, no second redraw is requested when this slide finishes.
				if(placa.position.x >= 0){
					secondMovePrev=false;
				movingPrev=false;
			}
		}
	}
}
	
	/// <summary>
	/// Reads one click per frame and casts a ray from the main camera, up to 1000 units, deciding
	/// the action by the name of the collider that was hit.
	/// </summary>
	private void touchListeners(){
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray, out hit, 1000)){
				if(hit.collider.name.Equals("Previous")){
					// Ignored while a slide is running, so actualIndex moves by at most one step
					// per slide.
					if(!movingNext && !movingPrev){
						disminuirTamano(hit.collider.gameObject);
						sSlide.Play();
						movingPrev=true;
						firstMovePrev=true;
						// May reach -1 here. It stays unwrapped until the plate is off screen and
						// putWeaponInfo runs.
						actualIndex--;
					}	
				}	
				else if(hit.collider.name.Equals("Next")){
					if(!movingPrev && !movingNext){
						disminuirTamano(hit.collider.gameObject);				
						sSlide.Play();
						movingNext=true;
						firstMoveNext=true;
						// May reach 6 here, and is wrapped to 0 later by putWeaponInfo.
						actualIndex++;	
					}
				}
				else if(hit.collider.name.Equals("BackButton")){
					// Passes the music position to the campaign scene's camera before the scene
					// changes.
					CampaignCam.ambientTime=sAmbient.time;
					sMadera.Play();
					GameObject.Find("BackButton").GetComponent<exSpriteAnimation>().SetFrame("BackButton",1);
					Application.LoadLevel("CampaignMode");							
				}
				else if(hit.collider.name.Equals("PlayButton")){
					// The music position is handed over even when setSelectedWeapon refuses and
					// the scene stays.
					StoryCamera.ambientTime=sAmbient.time;
					sMadera.Play();
					setSelectedWeapon();
				}
				
			}
		}
	}
	
	private void setSelectedWeapon(){
		// Play only advances when the weapon under the plate is unlocked and no slide is running
		// (actualIndex already names the next weapon then). Otherwise the click sound plays and
		// the screen stays put.
		if(isUnlocked() && !movingNext && !movingPrev){
			GameObject.Find("PlayButton").GetComponent<exSpriteAnimation>().SetFrame("Play",1);
			// These uppercase keys are separate from the lowercase keys in weaponsOrder and are
			// the ones handed to PlayerData for the chosen weapon.
			switch(actualIndex){
			case 0:
				PlayerData.setSelectedWeapon("PISTOLA");
				break;
			case 1:
				PlayerData.setSelectedWeapon("KATANA");
				break;
			case 2:
				PlayerData.setSelectedWeapon("AK47");
				break;
			case 3:
				PlayerData.setSelectedWeapon("MP5");
				break;
			case 4:
				PlayerData.setSelectedWeapon("SNIPER");
				break;
			case 5:
				PlayerData.setSelectedWeapon("SHOTGUN");
				break;
			default:
				break;
			}
			Application.LoadLevel("StoryMenu");
		}
		else{
			//do nothing
		}
	}
	
	/// <summary>
	/// Runs only when a slide has asked for a redraw. It wraps the index, asks PlayerData whether
	/// that weapon is unlocked, and draws it as locked or unlocked.
	/// </summary>
	private void putWeaponInfo(){
		if(putInformation){
			// Wrap-around for the ends of the list: stepping back from 0 gives 5, and stepping
			// forward from 5 gives 0.
			if(actualIndex==-1){
				actualIndex=5;		
			}
			if(actualIndex==6){
				actualIndex=0;
			}
			if(PlayerData.isUnlockedWeapon(weaponsOrder[actualIndex])){
				showUnlocked(actualIndex);
			}
			else{
				showLocked(actualIndex);
			}
			// Cleared after drawing, so the plate is redrawn once per request rather than every
			// frame.
			putInformation=false;
		}
	}
	
	/// <summary>
	/// Same lookup as weaponsOrder[actualIndex], except that an index of -1 or 6 during a slide
	/// returns false instead of reading outside the array.
	/// </summary>
	private bool isUnlocked(){		
		bool isUnlocked=false;
		
		if(actualIndex==0){
			isUnlocked=PlayerData.isUnlockedWeapon("m1911");
		}
		else if(actualIndex==1){
			isUnlocked=PlayerData.isUnlockedWeapon("katana");
		}
		else if(actualIndex==2){
			isUnlocked=PlayerData.isUnlockedWeapon("ak47");
		}
		else if(actualIndex==3){
			isUnlocked=PlayerData.isUnlockedWeapon("mp5");
		}
		else if(actualIndex==4){
			isUnlocked=PlayerData.isUnlockedWeapon("sniper");
		}
		else if(actualIndex==5){
			isUnlocked=PlayerData.isUnlockedWeapon("shotgun");
		}
		return isUnlocked;
	}

	/// <summary>
	/// Shrinks the pressed button to 95% and schedules its return to full size.
	/// </summary>
	private void disminuirTamano(GameObject button){
		button.transform.localScale=new Vector3(0.95f,0.95f,0.95f);
		buttonToUpScale=button;
		// The coroutine is started by name. It reads buttonToUpScale when it resumes, not the
		// button passed in here.
		StartCoroutine("aumentarTamano");
	}
	
	/// <summary>
	/// Restores the shared button to full scale 0.2 seconds after the press.
	/// </summary>
	IEnumerator aumentarTamano(){
		yield return new WaitForSeconds(0.2f);
		buttonToUpScale.transform.localScale=new Vector3(1,1,1);
	}

	/// <summary>
	/// Replaces any existing banner with the widest ad that fits beside the Play and Back buttons.
	/// The candidates are 728, 468 and 320 scaled by screen density, and each must leave more than
	/// 2 units spare.
	/// </summary>
	private void setAdmobBanner(){
		AdmobPlugin.DestroyBanner();
		float playWidth=GameObject.Find("PlayButton").GetComponent<exSprite>().width;
		float backWidth=GameObject.Find("BackButton").GetComponent<exSprite>().width;
		float marginLeft=0;
		AdSize size=AdSize.Banner;
		// Example: a screen 1280 wide with density 1.5 and two buttons 150 wide each. The
		// leaderboard leaves 1280 - 1092 - 300 = -112, so it fails; the 468 size leaves 1280 - 702
		// - 300 = 278, so IABBanner is chosen.
		if(Screen.width - 728*DisplayMetricsAndroid.Density - playWidth - backWidth > 2){
			size=AdSize.Leaderboard;
			marginLeft=Screen.width - 728*DisplayMetricsAndroid.Density - playWidth - backWidth;
		}
		else if(Screen.width - 468*DisplayMetricsAndroid.Density - playWidth - backWidth > 2){
			size=AdSize.IABBanner;
			marginLeft=Screen.width - 468*DisplayMetricsAndroid.Density - playWidth - backWidth;
		}
		else if(Screen.width - 320*DisplayMetricsAndroid.Density - playWidth - backWidth > 2){
			size=AdSize.Banner;
			marginLeft=Screen.width - 320*DisplayMetricsAndroid.Density - playWidth - backWidth;
		}
		// If no size fits, the default AdSize.Banner is still created, anchored at the bottom
		// left.
		AdmobPlugin.CreateBanner(size,AdPosition.BOTTOM_LEFT);
	}
}
