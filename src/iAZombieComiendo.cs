using UnityEngine;
using System.Collections;
using AssemblyCSharp;

/// <summary>
/// Zombie that starts asleep and wakes when the player comes within vision range or when it takes
/// damage. While awake it wanders, follows and attacks; it dies once life reaches zero or below.
/// </summary>
public class IAZombieComiendo : MonoBehaviour {
	/*puede ser pepino o no*/
	public bool isPepino=false;
	
	/*Transform del jugador y de la mira el player*/
	private Transform targetPlayer;
	Transform player;
	
	/*valor de la distancia con el player*/
	float distance=0;
	
	/*Tiempo de ejecución del script*/
	float elapsedTime;

	/*Intervalo entre el cambio del la direccion del zombie*/
	float timeToChange;
	
	/*Tiempo para recolocar su posición si hay una colisión con un objeto*/
	float timeToCollision;

	/*Direccion en la que girará el zombie*/
	float valueRotate;

	/*Tiempo de ejecución para controlar la distancia con el jugador*/
	float elapsedTimeCheckState;
	
	/*Vector de direccion que coge el rayo instanciado en el codigo*/
	Vector3 direction;
	
	/*Variable de control para mostrar en el inspector si está siguiendo al player*/
	bool isFollowingPlayer;
	
	/*Variable de control para mostrar en el inspector si ha colisionado*/
	bool isCollision;
	
	/*Variable de control para mostrar en el inspector si esta atacando*/
	bool isAttacking;
	
	/*Variable de control para mostrar en el inspector si esta andando*/
	bool isWalking;
	
	/*Variable de control del primer state*/
	bool flagChangeState;
	
	/*Nueva rotación del zombie*/
	Quaternion newRotation;
	
	/*Variable Quaternion donde se almacena la rotación invertida del player*/
	Quaternion playerInverseRotation;
	
	/*pone la animacion en estado de espera*/
	bool isSleeping = true;
	
	/*Variable de control que almacena la animacion actual del zombie*/
	string actualAnimation;
	
	/*Velocidad del zombie*/
	private float speed = 1.5f;
	
	/*Velocidad del zombie si sigue al jugador*/
	private float speedFollowing = 1f;
	
	/*primera animacion*/
	string firsAnimation;
	
	/*Si el zombi esta despierto*/
	bool flag_awake = false;
	
	/*Distancia de vision del player*/
	public float distanciaVisionPlayer = 14;
	
	/*Vida del Zombie*/
	public float life = 5;
	
	/*Particulas de Muerte*/
	public Transform particlesDead;
	
	/*Tiempo para la muerte del zombie*/
	float timeToDie;
	
	/*tiempo de animacion cuando dispara*/
	float elapsedTimeAnimationShoot;
	
	/*Para que no salgan continuas particulas*/
	bool flag_ParticlesDie;
	
	/*Para que no salgan continuas animaciones*/
	bool flag_Death;
	
	/*particulas de muerte instanciadas*/
	private Transform particles;
	
	/*Booleano si el zombie esta siendo atacado*/
	bool isAnimationShot;
	
	/*Booleano para que no se repitan continuemente las animaciones*/
	bool cambioAnimacion =false;
	
	/*Variable para saber cada cierto cuando mira los estados*/
	float timeToVerify;
	
	/*valor de referencia para el tiempo que ha pasado des del ultimo impacto recibido*/
	float timeLastHurt;
	
	//***************AÑADIDO******************//
	
	
	/*variable que almacena la anterior animacion guardada*/
	private string ultimaAnimacionGuardada=string.Empty;
	
	
	/*Comprobador para saber si esta encendido*/
	bool llamarada=false;
	
	/*Variable de control de tiempo*/
	float llamaradaTime=0;
	
	// Use this for initialization
	void Start () {
		// Both lookups run once. If either named object is missing, the component throws here and
		// every later Update that reads player or targetPlayer fails.
		player = GameObject.Find("Player").GetComponent<Transform>();
		firsAnimation = "Walk_4";
		// This overwrites "Walk_4" with actualAnimation, which has not been assigned yet, so
		// firsAnimation stays null until CheckPlayerDistance sets it.
		firsAnimation = actualAnimation;
		// The integer overload of Random.Range excludes the max, so this gives 5 to 11 seconds.
		timeToChange = Random.Range(5,12);
		// With integers, a min above the max still returns a value between them. Here that is -1
		// or -2 degrees per frame of turning.
		valueRotate = Random.Range(-1,-2);
		targetPlayer = GameObject.Find("tarGetBalaLook").GetComponent<Transform>();	
	}
	
	// Update is called once per frame
	void Update () {
		// Burn damage and all behaviour stop while paused, and the animation is stopped every
		// paused frame.
		if (PauseMode.enabled == false){
			efectosLlama();
			controlZombie();
		}
		
		if (PauseMode.enabled == true){
			gameObject.animation.Stop();
		}
	}
	
	
	void OnCollisionEnter(Collision collision) {
		if(collision.collider.tag == "zombie"){
			isCollision = true;
			// Integer Random.Range(1, 2) always returns 1, so after bumping another zombie it
			// turns 1 degree per frame.
			valueRotate = Random.Range(1, 2);
		}		
	}
	
	//<summary>Función que inicia el control del zombie</summary>
	private void controlZombie(){
		// The death branch runs on every frame after life reaches zero, so flag_Death makes the
		// death animation, the notifications and the sound happen only once.
		if(life <= 0){
			if(!flag_Death){
				gameObject.animation.Play("Dead_1_Falling_front", PlayMode.StopSameLayer);
				StartCoroutine("deleteCapsule");
				notificateDie();
				
				flag_Death = true;
				
				SendMessage("diedSound");
			}
	        // Timeline from death: capsule disabled at 1 s, colliders removed every frame after 2
	        // s, particles once after 3 s, object destroyed after 4 s.
	        timeToDie += Time.deltaTime;
	        if(timeToDie > 2){
				DeleteColliders(); 
				// The single & still works as a logical AND on bools. It just evaluates both
				// sides.
				if(timeToDie > 3 & flag_ParticlesDie == false){
					Vector3 newPos = new Vector3(transform.position.x, transform.position.y - 0.8f, transform.position.z); 
					particles = Instantiate(particlesDead, newPos, transform.rotation) as Transform;
					particles.transform.parent = transform;
					flag_ParticlesDie = true;
				}else if(timeToDie > 4){
					Destroy(gameObject);
				}
			}
		
		}else{
			// CheckPlayerDistance runs even while asleep, so the player coming into range is what
			// wakes the zombie.
			CheckPlayerDistance();  
			
	        if(!isSleeping){ 
				MoveZombie();
				ChagueDirectionRandom();
				RotateZombie();
				Following();
				
				if(isAnimationShot){
					AnimationShoot();
				}
			}else if(flag_awake){
				// Three seconds after aWake the stand-up animation is taken as finished and the
				// zombie starts walking.
				elapsedTime += Time.deltaTime;
				
				if(elapsedTime > 3){
					flag_awake = false;
					elapsedTime = 0;
					isWalking = true;
					isSleeping = false;
					actualAnimation = "Walk_1";
				}	
			}
		}
	}
	
	private void AnimationShoot(){
		elapsedTimeAnimationShoot += Time.deltaTime;
		
		// The hit reaction lasts half a second, and during it walk animations and forward
		// translation are held back.
		if(elapsedTimeAnimationShoot > 0.5f){
			isAnimationShot = false;
			elapsedTimeAnimationShoot = 0;
		}
	}
	
	//<summary>Función que controla los colliders del zombie</summary>
	private void DeleteColliders(){
		// Both calls return the same first Collider, so each frame removes at most one collider.
		Collider SphereCollider = this.gameObject.GetComponent<Collider>();
		Collider BoxCollider = this.gameObject.GetComponent<Collider>();	

		if (SphereCollider != null)
			Destroy(SphereCollider);		
		if (BoxCollider != null)
		   Destroy(BoxCollider);
	}
	
	//<summary>Función que hace el seguimiento si el jugador está cerca de él.</summary>
	private void Following(){
		if(isFollowingPlayer){
			// LookAt snaps the rotation, which makes the Slerp below start already aligned with
			// the target.
			transform.LookAt(targetPlayer);
			
			playerInverseRotation = Quaternion.LookRotation(player.position - transform.position);
			
			transform.rotation = Quaternion.Slerp(transform.rotation, playerInverseRotation,
													Time.deltaTime*speed );
				
			transform.position += transform.forward*speedFollowing*Time.deltaTime;
			
			if(!isAnimationShot){
				gameObject.animation.Play("Walk_1", PlayMode.StopSameLayer);
			}
			
			isWalking = false;
			isAttacking = false;
		}
	}
	
	//<summary>Función que hacce la primera animación al iniciar su andar</summary>
	private void Walking(){
		if(!isAnimationShot){
			gameObject.animation.Play(firsAnimation, PlayMode.StopSameLayer);
		}
	}
	
	//<summary>Función que controla los tiempos de hit</summary>
	private void Attack(){		
		// timeLastHurt is never written, so this compares 0 - Time.time and is true after the
		// first 0.2 s of play.
		if(timeLastHurt - Time.time < -0.2)
		{	
			SendMessage("attackSound");		
			StartCoroutine("visualAttack");
		}
	}
	
	//<summary>Función que desata las animaciones de ataque del zombie</summary>
	private IEnumerator visualAttack()
	{	
		// The delay lets attackSound start before the damage lands.
		yield return new WaitForSeconds(0.2f);
		if(life <= 0) yield break;
		
		transform.LookAt(targetPlayer);
		
		//Control del ataque del pepino 
		if(isPepino){
			// Pepino zombies take 2 points off the player's life per hit. Others take 1.
			Estats.life -= 2 ;
		}else{
			Estats.life -= 1;
		}
	
		PlayerDamage pd = GameObject.Find("PlayerDamage").GetComponent<PlayerDamage>();
		pd.ApplyDamage();
		
		randomAttack();
	}
	
	void randomAttack(){
		// The integer range 1..3 gives 1 or 2, picking between the two attack clips.
		int randomAnimation = Random.Range(1,3);
		
		switch(randomAnimation){
			case 1:
				gameObject.animation.Play("Attack_1", PlayMode.StopSameLayer);
				actualAnimation = "Attack_1";
			break;
			
			case 2:
				gameObject.animation.Play("Attack_3", PlayMode.StopSameLayer);
				actualAnimation = "Attack_3";
			break;
		}
	}
	
	//<summary>Función que rota el zombie.</summary>
	private void RotateZombie(){	
		if(!isAttacking && !isFollowingPlayer && isCollision){		
			elapsedTime += Time.deltaTime;

			// elapsedTime is shared with ChagueDirectionRandom and with the wake timer, so every
			// caller advances and resets the same clock.
			if(elapsedTime > timeToChange){
				isCollision = false;
				elapsedTime = 0;
				timeToChange = Random.Range(2, 8);
				valueRotate = Random.Range(-1, -2); 
			}
			transform.Rotate(0f, valueRotate, 0f); 
		}
	}
	
	//<summary>Función que cambia la dirección del zombie</summary>
	private void ChagueDirectionRandom(){
		// The timer runs only while the zombie wanders, neither following, attacking nor turning.
		if(!isFollowingPlayer && !isAttacking && !isCollision){
			elapsedTime += Time.deltaTime;
			
			if(elapsedTime > timeToChange){
				// Setting isCollision here is what triggers RotateZombie, so random wandering
				// turns reuse the collision-turn path.
				isCollision = true;
				elapsedTime = 0;
				timeToChange = Random.Range(2, 8);
			}
		}
	}
	
	//<summary>Función que mueve al zombie</summary>
	private void MoveZombie(){
		if(isWalking & !isAnimationShot){
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
	}
	
	//<summary>Función para comprobar la distancia con el jugador.</summary>
	/*Control de comprobacion de las distancias*/
	void CheckPlayerDistance(){ 
		elapsedTimeCheckState += Time.deltaTime;
		
		// The raycast runs about once per second rather than every frame. Attack rate and wake
		// checks follow that cadence.
		if(elapsedTimeCheckState > 1 ){
			direction = player.transform.position -transform.position;
			
			RaycastHit hit;
			
			// The ray may hit any collider first. Distance is measured to the first hit, so only a
			// hit on the player shows it near, and an obstacle can hide it.
			if(Physics.Raycast(transform.position, direction,out hit,100)){
				
				distance = hit.distance;
				
				// Attacking needs a direct hit on the Player-tagged collider, and it is ignored
				// while asleep.
				if(distance < 3 && hit.collider.tag =="Player"){
					if(!isSleeping){
						isWalking = false;
						isFollowingPlayer = false;
						isAttacking = true;
						
						Attack();
					}
				}else if(distance < distanciaVisionPlayer && distance > 3 && hit.collider.tag =="Player"){
					isAttacking = false;
					isFollowingPlayer = true;
					isWalking = false;
					
					if(!flag_awake){
						// Reaching this while already awake and walking calls aWake again and
						// replays the stand-up clip, because flag_awake was cleared after waking.
						aWake();
					}
				}else if(distance > distanciaVisionPlayer && !isSleeping){
					isAttacking = false;
					isFollowingPlayer = false;
					isWalking = true;
					
					firsAnimation = "Walk_4";
					
					Walking();
				}
			}
	
			elapsedTimeCheckState = 0;
		}
	}
	
	
	//<summary>Función que hace la animación aleatoria entre las 5 hall</summary>
	private void RandomAnimation(){
		// The integer range 1..5 never yields 5, so the Walk_5 branch is unreachable.
		int random = Random.Range(1, 5);
		
		if(random == 1){
			gameObject.animation.Play("Walk_1", PlayMode.StopSameLayer);
			actualAnimation = "Walk_1";
		}
		
		if(random == 2){
			gameObject.animation.Play("Walk_2", PlayMode.StopSameLayer);
			actualAnimation = "Walk_2";
		}
		
		if(random == 3){
			gameObject.animation.Play("Walk_3", PlayMode.StopSameLayer);
			actualAnimation = "Walk_3";
		}
		
		if(random == 4){
			gameObject.animation.Play("Walk_4", PlayMode.StopSameLayer);
			actualAnimation = "Walk_4";
		}
		
		if(random > 4){
			gameObject.animation.Play("Walk_5", PlayMode.StopSameLayer);
			actualAnimation = "Walk_5";
		}	
	}
	
	//<summary>Funcion para enviar aviso y puntaje</summary>
	private void notificateDie(){
		// If a named object is missing, Find returns null and the exception is logged. Messages
		// after that point are skipped.
		try{
			/*Envio de info a puntaje y a controlador*/
			GameObject.Find("ZombiesKilled").SendMessage("nuevaMuerte");
			GameObject.Find("Controlador").SendMessage("newZombieDied");
			GameObject.Find("Controlador").SendMessage("zombieDeshabilitado");
			
			if(lookIfIsSelected()){
				GameObject.Find("Controlador").SendMessage("newSelectedZombieDied", true);
			}else{
				GameObject.Find("Controlador").SendMessage("newSelectedZombieDied", false);
			}
		
		}catch(System.Exception e){
			Debug.Log(e.Message);
		}
	}
	
	//<summary> Corutina para delatr capsule </summary>
	private IEnumerator deleteCapsule(){
		yield return new WaitForSeconds(1);
    	
		// This throws if no CapsuleCollider is present, which ends the coroutine before
		// deleteIndicator runs.
		GetComponent<CapsuleCollider>().enabled = false;
		
		deleteIndicator();
	}
	
	//<summary>Funcion para eliminar el objeto selector</summary>
	private void deleteIndicator(){		
		try{
			// The selector is moved far away instead of being destroyed.
			transform.Find("Seleccionador(Clone)").localPosition = new Vector3(1000,1000,1000);
		}catch(System.Exception){
			Debug.Log("Seleccionador no eliminado");
		}
	}
	
	//<summary>Función que busca en el zombie si está selecionado</summary>
	private bool lookIfIsSelected(){
		bool isSelected = false;	
		
		try{
			// The zombie counts as selected exactly when it carries a ZombieSeleccionado
			// component.
			ZombieSeleccionado seleccion = GetComponent<ZombieSeleccionado>();
			if(seleccion != null){
				isSelected = true;
			}
		}catch(System.Exception){			
			isSelected = false;
		}
		
		return isSelected;
	}
	
	#region animacionLLama
	//<summary>Control de llama sobre el zombi</summary>
	private void efectosLlama(){
		if (llamarada==true){
			llamaradaTime += Time.deltaTime;
			// Once set, burning is never turned off. Every second it deals 0.5 to 2.0 damage,
			// which is 1 to 4 from Random.Range(1,5) times 0.5.
			if (llamaradaTime>1){
				llamaradaTime = 0;
				// SendMessage reaches QuitLife on this object, so burn damage also wakes the
				// zombie and reports a hit.
				SendMessage("QuitLife",Random.Range(1,5)*0.5f);
			}
			
			
		}
	}
	#endregion

	/*Obtener estado en el que esta*/
	public string GetAnimacion(){
		return actualAnimation;
	}
	
	/*despertar al zombie*/
	public void aWake(){
		gameObject.animation.Play("Stand_up_from_crawling_or_ff", PlayMode.StopSameLayer);
		flag_awake = true;
		
	}

	/*funcion para obtener daño*/
	public void QuitLife(float quitLife){
		// A dead zombie takes no more hits.
		if(life <= 0) return;
		/*Animaciones*/
		if(!flag_awake){
			// Any damage wakes the zombie, even from outside its vision range.
			aWake();
		}
		
		life -= quitLife;
		
		if(!lookIfIsSelected()){
			GameObject.Find("Controlador").SendMessage("nuevoTiroZombieNoSeleccionado");
		}
		
		// A sleeping zombie takes damage but skips the hit animation, which leaves the stand-up
		// clip playing.
		if(isAnimationShot == false && isSleeping == false){
			gameObject.animation.Play("Getting_shot_1", PlayMode.StopSameLayer);
			isAnimationShot = true;
		}
	}
	
	/*funcion llamarada*/
	public void llamaradaEnTuCara (){
		llamarada=true;
	}
	
}
