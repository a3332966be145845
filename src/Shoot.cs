/*
 * Drives the player's weapon, using the weapon name read once in Start. Each frame, while the game
 * is not paused and life is above zero, a touch on this object's GUITexture (Android) or a
 * left-button press (elsewhere) fires, provided there are rounds left. A shot raycasts from the
 * screen centre, plays the weapon's animation and sound, ejects a shell and sends damage messages
 * to whatever it hits; the shotgun adds seven pellet rays. Ammo counts are mirrored to the
 * "Bullets" and "Chargers" objects by messages. A per-weapon cooldown and a reload timer both gate
 * the next shot.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class Shoot : MonoBehaviour {




	
	public Transform shell;
	public Transform lanzadorCasquillosAK47;
	public Transform lanzadorCasquillosGun;
	public Transform lanzadorCasquillosPistola;
	public Transform lanzadorCasquillosMP5;
	public Transform lanzadorFranco;
	public Transform lanzadorCasquillosFranco;
	public Transform lanzadorKatana;
	/// <summary>
	/// Pellet origins for the shotgun; RayCastShotGun reads indexes 0 to 6, so it needs at least
	/// seven entries.
	/// </summary>
	public Transform[] lanzadorGun;
	public Transform AK47;
	public Transform ShootGun;
	public Transform pistola;
	public Transform mp5;
	public Transform sniperAnimation;
	public Transform katanaAnimation;
	public GameObject salpicaduraSangreNormal;
	public GameObject salpicaduraChorro;
	public Transform BulletMark1;
	public Transform targetBala;
	private Transform lanzadorActivo;
	private Transform casquillosActivo;
	private bool isAndroid;
	private float elapsedTime;
	private float timeForAnimation;
	/// <summary>
	/// True when a shot may fire. A hitting ray sets it false, and CountTimeShoot or TiempoRecarga
	/// set it back to true.
	/// </summary>
	private bool isShootActive = true;
	/// <summary>
	/// Minimum seconds between empty-magazine clicks for each weapon, compared against retraso.
	/// </summary>
	private float retrasoMp5=0.2f;
	private float retrasoPistola=0.2f;
	private float retrasoAk47=0.2f;
	private float retrasoSniper=0.2f;
	private float retrasoShotgun=0.2f;
	/// <summary>
	/// Fire sounds use indexes 0 to 5 (AK47, shotgun, pistol, MP5, sniper, katana), reload sounds 6
	/// to 8, and the empty click 10.
	/// </summary>
	private AudioSource[] aSources;
	private Vector3 posShellAK47;
	private string selectedWeapon;
	private Transform character;
	[System.NonSerialized]
	public static bool flag_recargar=false;
	private float timeToReload;
	public int cargadorActivo;
	private float elapsedTimeRecarga;
	/// <summary>
	/// Spare magazines carried; bullets counts the rounds left in the current one.
	/// </summary>
	public int chargers = 0;
	public int bullets;
	private GameObject bulletsInformer;
	private GameObject chargersInformer;
	/// <summary>
	/// Seconds since the last empty-magazine click; controles adds each frame's time to it.
	/// </summary>
	private float retraso=0f;
	/// <summary>
	/// Keeps noMoreBullets from being sent again every frame while the player stays out of ammo.
	/// </summary>
	private bool notificadoBalas=false;
	static Dictionary<string,int> cp; 

	// Use this for initialization
	void Start () {	
		// getReferences must run first because it sets selectedWeapon, which each later setup call
		// compares against.
		getReferences();
		CheckTimeForShootAnimation();
		CheckReloadTimeWeapon();
		CheckIsAndroid ();
		CheckLanzador();
		initBullets();

	}
	void Update () {
		if (!PauseMode.enabled) {
			controles ();
			comprobarBalas();
		}
	}

	private void getReferences(){
		selectedWeapon = PlayerData.getSelectedWeapon ();
		aSources = GetComponents<AudioSource> ();
		// Halves the playback speed of the shotgun's reload clip.
		ShootGun.animation ["Reload"].speed = 0.5f;
		bulletsInformer = GameObject.Find ("Bullets");
		chargersInformer= GameObject.Find ("Chargers");

		// Applies the effect volume to the first eleven audio sources, so at least eleven must
		// exist.
		for(int i =0;i<11;i++)
			SoundFactory.manageSoundVolume(aSources[i],"effect");
	}

	private void initBullets(){
		chargers=0;
		chargersInformer.SendMessage ("resetChargers");
		bulletsInformer.SendMessage ("newCharger");
		// Magazine sizes are AK47 30, shotgun 10, pistol 15, MP5 50 and sniper 10; any other name,
		// such as KATANA, leaves bullets at 0.
		if (selectedWeapon.Equals ("AK47"))
			bullets=30;
		else if( selectedWeapon.Equals("SHOTGUN")) 
			bullets= 10;
		else if( selectedWeapon.Equals("PISTOLA")) 
			bullets= 15;
		else if( selectedWeapon.Equals("MP5")) 
			bullets= 50;
		else if( selectedWeapon.Equals("SNIPER")) 
			bullets= 10;

	}
	
	/// <summary>
	/// Refills to the same sizes as initBullets; calling Rewind right after Play restarts the
	/// Reload clip from time zero.
	/// </summary>
	private void recargarArma(){
		if (selectedWeapon.Equals ("AK47")) {
			bullets=30;
			AK47.animation.Play ("Reload", PlayMode.StopAll);
			AK47.animation.Rewind ("Reload");
		} else if (selectedWeapon.Equals ("SHOTGUN")) {
			bullets = 10;
			ShootGun.animation.Play ("Reload", PlayMode.StopAll);
			ShootGun.animation.Rewind ("Reload");
		} else if (selectedWeapon.Equals ("PISTOLA")) {
			bullets = 15;
			pistola.animation.Play ("Reload", PlayMode.StopAll);
			pistola.animation.Rewind ("Reload");
		} else if (selectedWeapon.Equals ("MP5")) {
			bullets = 50;
			mp5.animation.Play ("Reload", PlayMode.StopAll);
			mp5.animation.Rewind ("Reload");
		} else if (selectedWeapon.Equals ("SNIPER")) {
			bullets = 10;
			sniperAnimation.animation.Play ("Reload", PlayMode.StopAll);
			sniperAnimation.animation.Rewind ("Reload");
		}
	}
	private void sonidoRecarga(){
		if (selectedWeapon.Equals ("AK47")) {
			aSources[7].Play();
		}
		else if (selectedWeapon.Equals ("SHOTGUN")) {
			aSources[8].Play();
		}
		else if (selectedWeapon.Equals ("PISTOLA")) {
			aSources[7].Play();
		}
		else if (selectedWeapon.Equals ("MP5")) {
			aSources[6].Play();
		}
		else if (selectedWeapon.Equals ("SNIPER")) {
			aSources[7].Play();
		}
	}
	private void controles(){
		if (Estats.life > 0) {
			if (isAndroid) {
				if (Input.touchCount > 0) {				
					for (int i = 0; i < Input.touchCount; i++) {
						// Fires for every touch on this GUITexture that began, is held still or is
						// moving, so a held finger retries each frame and only isShootActive paces
						// the shots.
						if (guiTexture.HitTest (Input.GetTouch (i).position) && Input.GetTouch (i).phase == TouchPhase.Began || guiTexture.HitTest (Input.GetTouch (i).position) && Input.GetTouch (i).phase == TouchPhase.Stationary || guiTexture.HitTest (Input.GetTouch (i).position) && Input.GetTouch (i).phase == TouchPhase.Moved) {
							// The katana skips the ammo check entirely.
							if (selectedWeapon.Equals ("KATANA")) {
								MakeShoot ();														
							}
							else if (CheckBullets ()) {									
								MakeShoot ();									
							}
						}
					}				
				}
			} else {
				// Only the frame in which the left button goes down fires, so holding the button
				// does not repeat.
				if (Input.GetMouseButtonDown (0)) {
					if (selectedWeapon.Equals ("KATANA")) {
						MakeShoot ();							
					}
					else if (CheckBullets ()) {
						MakeShoot ();
					}
				}
			}
			// Runs every frame even without input, so the fire cooldown and the empty-click delay
			// keep counting down.
			CountTimeShoot ();
			retraso += Time.deltaTime;
			if (flag_recargar) {
					TiempoRecarga ();
			}
		}
	}
	
	/// <summary>
	/// Blocks firing for timeToReload seconds. For example, the AK47's 3.3 s lasts about 198 frames
	/// at 60 fps before isShootActive returns to true.
	/// </summary>
	private void TiempoRecarga(){
		elapsedTimeRecarga += Time.deltaTime;
		isShootActive = false;
		if (elapsedTimeRecarga > timeToReload) {	
			isShootActive = true;		
			elapsedTimeRecarga = 0;		
			flag_recargar=false;		
		}
	}

	/// <summary>
	/// Reload lengths are 3.3 s for the AK47 and 2.5 s for every other weapon.
	/// </summary>
	private void CheckReloadTimeWeapon()
	{
		if (selectedWeapon.Equals ("AK47")) {
			timeToReload = 3.3f;
		} else if (selectedWeapon.Equals ("SHOTGUN")) {
			timeToReload = 2.5f;
		}	
		else if (selectedWeapon.Equals ("PISTOLA")) {
			timeToReload = 2.5f;
		} else if (selectedWeapon.Equals ("MP5")) {
			timeToReload = 2.5f;
		} else if (selectedWeapon.Equals ("SNIPER")) {
			timeToReload = 2.5f;
		} 
		else{
			timeToReload = 2.5f;
		}
	}
	
	
	/// <summary>
	/// This cooldown pauses while a reload runs. Example: with 0.03 s frames, the AK47's 0.2 s
	/// cooldown ends on the seventh frame, at 0.21 s.
	/// </summary>
	private void CountTimeShoot(){
		if (!isShootActive && !flag_recargar) {
			elapsedTime += Time.deltaTime;		
			if (elapsedTime > timeForAnimation) {
				isShootActive = true;
				elapsedTime = 0;
			}
		}
	}
	
	private void MakeShoot(){	
		if (isShootActive) {	
			// A round (none for the katana) is spent even if the raycast hits nothing, but then
			// isShootActive stays true and no cooldown starts.
			if (!selectedWeapon.Equals ("KATANA")) {
				bullets--;			
				bulletsInformer.SendMessage("lessBullet");
			}
			// The shotgun casts the centre ray plus seven pellet rays, so one shot can land up to
			// eight hits.
			NormalRayCast();
			if (selectedWeapon.Equals ("SHOTGUN")) {
				RayCastShotGun ();
			}        	
		}
	}
    
    

		
	private void NormalRayCast(){
		RaycastHit hit;
		
		// Casts from the screen centre out to 100 units. Only a hit plays the fire effects, ejects
		// a shell and starts the cooldown.
		Ray ray = Camera.main.ScreenPointToRay( new Vector3(Screen.width/2,Screen.height/2,0) );
		if(Physics.Raycast(ray, out hit, 100)) {
			SelectShoot();
			Detect(hit);
			isShootActive=false;
		}
	}
	
	
	/// <summary>
	/// Returns true only when the magazine holds rounds. At zero with a spare charger, it uses the
	/// charger, refills and starts the reload but still returns false, so the triggering press does
	/// not fire. With no chargers it plays the empty click.
	/// </summary>
	private bool CheckBullets(){
		bool flag = false;
		if (bullets == 0) {
			if(chargers>0){
				chargers--;
				chargersInformer.SendMessage("lessCharger");
				bulletsInformer.SendMessage("newCharger");
				// Sends MousePoint to PointButton when the sniper reloads while Point.flagPoint is
				// set.
				CheckFranco();
				recargarArma ();
				flag_recargar=true;
				sonidoRecarga();
			}
			else{
				flag=false;
				notBulletsSound();
			}

		} 
		else {
			flag=true;
		}
		return flag;
	}

	private void CheckFranco(){
		if (selectedWeapon.Equals ("SNIPER") && Point.flagPoint) {
			GameObject.Find ("PointButton").SendMessage ("MousePoint");
		}
	}

	private void ReloadSound(){
		if (selectedWeapon.Equals ("AK47")) {
			aSources[7].Play();
		}
		else if (selectedWeapon.Equals ("SHOTGUN")) {
			aSources[8].Play();
		}
		else if (selectedWeapon.Equals ("PISTOLA")) {
			aSources[7].Play();
		}
		else if (selectedWeapon.Equals ("MP5")) {
			aSources[6].Play();
		}
		else if (selectedWeapon.Equals ("SNIPER")) {

		}
	}

	private void Recargar(){
		if (selectedWeapon.Equals ("AK47")) {
			cargadorActivo=20;
			AK47.animation.Play ("Reload", PlayMode.StopAll);
			AK47.animation.Rewind ("Reload");
		} else if (selectedWeapon.Equals ("SHOTGUN")) {
			cargadorActivo=2;
			ShootGun.animation.Play ("Reload", PlayMode.StopAll);
			ShootGun.animation.Rewind ("Reload");
		} else if (selectedWeapon.Equals ("PISTOLA")) {
			cargadorActivo=20;
			pistola.animation.Play ("Reload", PlayMode.StopAll);
			pistola.animation.Rewind ("Reload");
		} else if (selectedWeapon.Equals ("MP5")) {
			cargadorActivo=20;
			mp5.animation.Play ("Reload", PlayMode.StopAll);
			mp5.animation.Rewind ("Reload");
		} else if (selectedWeapon.Equals ("SNIPER")) {
			cargadorActivo=10;
			sniperAnimation.animation.Play ("Reload", PlayMode.StopAll);
			sniperAnimation.animation.Rewind ("Reload");
		} else {
		
		}
	}
	
	
	private void RayCastShotGun(){
		// Each origin casts along its own forward axis out to 100 units; only the rays that hit
		// reach Detect.
		RaycastHit[] hit= new RaycastHit[7];
		for (int i=0; i<7; i++) {
			if (Physics.Raycast (lanzadorGun [i].position, lanzadorGun [i].forward, out hit [i], 100)) {
				Detect (hit [i]);	            		
			}
		}
	}
	
	
	private void Detect( RaycastHit hit){
		// A katana hit farther than 5 units only logs, which sets the melee reach. Otherwise the
		// collider's tag or name decides the effect: "zombie" spawns blood and deals body damage,
		// and oil_barrel or Barril receive tocado.
		if (selectedWeapon.Equals ("KATANA") && hit.distance > 5) {
			Debug.Log ("Emitiendo hit al vuelo");			
		} else {
			Debug.Log ("Emitiendo ataque");
			if (hit.collider.tag.Equals ("zombie")) {
				Instantiate(salpicaduraSangreNormal, hit.point, salpicaduraSangreNormal.transform.rotation);
				QuitLife (hit);			
			}else if (hit.collider.tag.Equals ("cabeza")) {
				GameObject.Find ("Controlador").SendMessage ("notificateHeadShot");
				GameObject instance = Instantiate (salpicaduraChorro, hit.point, salpicaduraChorro.transform.rotation) as GameObject;
				instance.transform.parent =  hit.collider.gameObject.transform;
				QuitLifeHead(hit);
				hit.collider.transform.root.SendMessage ("QuitLife",3);
			}else if (hit.collider.name.Equals ("oil_barrel")) {
				hit.collider.SendMessage ("tocado");				
			}  else if (hit.collider.name.Equals ("Barril")) {
				hit.collider.SendMessage ("tocado");				
			}  else {
				Debug.Log (hit.collider.name);				
			}	
		}
	}

	private void QuitLifeHead(RaycastHit hit){
		if (selectedWeapon.Equals ("KATANA") || selectedWeapon.Equals("SNIPER")) {
			hit.collider.transform.root.SendMessage ("QuitLife", 5);		
		} else {				
			hit.collider.transform.root.SendMessage ("QuitLife", 1);	
		}
	}
	
	/// <summary>
	/// Body damage goes to the hit collider's own object, not its root: 3 for the katana and 1 for
	/// other weapons.
	/// </summary>
	private void QuitLife(RaycastHit hit){
		if (selectedWeapon.Equals ("KATANA")) {
			hit.collider.gameObject.SendMessage ("QuitLife", 3);		
		} else {				
			hit.collider.gameObject.SendMessage ("QuitLife", 1);	
		}
	}
	
	
	private void CheckIsAndroid(){
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) {	
			isAndroid = true;		
		} else {
			isAndroid = false;
		}
	}
	
	private void CheckLanzador(){
		if (selectedWeapon.Equals ("AK47")) {			
			casquillosActivo = lanzadorCasquillosAK47;			
		} else if (selectedWeapon.Equals ("SHOTGUN")) {			
			casquillosActivo = lanzadorCasquillosGun;			
		} else if (selectedWeapon.Equals ("PISTOLA")) {			
			casquillosActivo = lanzadorCasquillosPistola;			
		} else if (selectedWeapon.Equals ("MP5")) {			
			casquillosActivo = lanzadorCasquillosMP5;			
		} else if (selectedWeapon.Equals ("SNIPER")) {			
			casquillosActivo = lanzadorCasquillosFranco;			
		} 
	}
	
	/// <summary>
	/// The shotgun's Fire clip plays without PlayMode.StopAll, while the other weapons stop all
	/// clips first.
	/// </summary>
	private void SelectShoot(){
		if (selectedWeapon.Equals ("AK47")) {
			AK47.animation.Play ("Fire", PlayMode.StopAll);
			AK47.animation.Rewind ("Fire");
			aSources [0].Play ();	
		} else if (selectedWeapon.Equals ("SHOTGUN")) {
			ShootGun.animation.Play ("Fire");
			ShootGun.animation.Rewind ("Fire");
			aSources [1].Play ();	
		} else if (selectedWeapon.Equals ("PISTOLA")) {
			pistola.animation.Play ("Fire", PlayMode.StopAll);
			pistola.animation.Rewind ("Fire");
			aSources [2].Play ();	
		} else if (selectedWeapon.Equals ("MP5")) {
			mp5.animation.Play ("Fire", PlayMode.StopAll);
			mp5.animation.Rewind ("Fire");
			aSources [3].Play ();	
		} else if (selectedWeapon.Equals ("SNIPER")) {
			sniperAnimation.animation.Play ("Fire", PlayMode.StopAll);
			sniperAnimation.animation.Rewind ("Fire");
			aSources [4].Play ();	
		} else {		
			// The integer form of Random.Range excludes its upper bound, so it returns 1 or 2 and
			// each swing side comes up about half the time.
			if(Random.Range(1,3)==1){
				katanaAnimation.animation.Play ("MeleeSwingRight", PlayMode.StopAll);
				katanaAnimation.animation.Rewind ("MeleeSwingRight");
			}else{
				katanaAnimation.animation.Play ("MeleeSwingLeft", PlayMode.StopAll);
				katanaAnimation.animation.Rewind ("MeleeSwingLeft");				
			}
			aSources [5].Play ();			
		}		
		if (!selectedWeapon.Equals ("KATANA")) {			
			// Relies on CheckLanzador having set casquillosActivo. The shell ignores the Player's
			// collider and is pushed along the player's right axis with force 10.
			Transform character = GameObject.Find ("Player").GetComponent<Transform>();
			Transform clone = Instantiate (shell, casquillosActivo.position, casquillosActivo.rotation) as Transform;
			Physics.IgnoreCollision (character.collider, clone.collider);
			clone.rigidbody.AddForce (character.right * 10);
		}

	}
	
	/// <summary>
	/// Cooldown after a hit: AK47 0.2 s, shotgun 1.0 s, pistol 1.0 s, MP5 0.15 s, sniper 0.8 s, and
	/// 0.5 s for any other name, such as KATANA.
	/// </summary>
	private void CheckTimeForShootAnimation(){
		if (selectedWeapon.Equals ("AK47")) {
			timeForAnimation = 0.2f;
		} else if (selectedWeapon.Equals ("SHOTGUN")) {
			timeForAnimation = 1.0f;
		} else if (selectedWeapon.Equals ("PISTOLA")) {
			timeForAnimation = 1.0f;
		} else if (selectedWeapon.Equals ("MP5")) {
			timeForAnimation = 0.15f;
		} else if (selectedWeapon.Equals ("SNIPER")) {
			timeForAnimation = 0.8f;			
		} 
		else{
			timeForAnimation = 0.5f;
		}
	}
	private void notBulletsSound(){
		// retraso grows every frame, so the click plays at once and repeats about every 0.2s while
		// the trigger is held.
		switch(PlayerData.getSelectedWeapon()){
		case "PISTOLA":
			if(retraso > retrasoPistola){
				retraso=0f;
				aSources[10].Play();
			}
			break;
		case "AK47":
			if(retraso > retrasoAk47){
				retraso=0f;
				aSources[10].Play();
			}
			break;
		case "MP5":
			if(retraso > retrasoMp5){
				retraso=0f;
				aSources[10].Play();
			}
			break;
		case "SNIPER":
			if(retraso > retrasoSniper){
				retraso=0f;
				aSources[10].Play();
			}
			break;
		case "SHOTGUN":
			if(retraso > retrasoShotgun){
				retraso=0f;
				aSources[10].Play();
			}
			break;
		}
	}
	
	/// <summary>
	/// Sends noMoreBullets once each time both counts reach zero. Gaining a charger or rounds
	/// clears notificadoBalas, so running dry again sends it again.
	/// </summary>
	private void comprobarBalas (){
		if (!selectedWeapon.Equals ("KATANA")) {
			if(chargers==0 && bullets==0){
				if(!notificadoBalas){
					notificadoBalas=true;
					GameObject.Find ("Controlador").SendMessage ("noMoreBullets");
				}
			}else{
				notificadoBalas=false;
			}
		}
	}

	/// <summary>
	/// Adds one spare charger and updates the Chargers display. An empty magazine is refilled only
	/// when a later press reaches CheckBullets.
	/// </summary>
	public void cargadorEncontrado(){
		chargers ++;
		chargersInformer.SendMessage ("sumCharger");
	}
}
