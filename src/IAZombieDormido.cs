using UnityEngine;
using System.Collections;
using AssemblyCSharp;

/// <summary>
/// Lying zombie. Its logic matches the feeding one, with a different stand-up clip, wander
/// intervals of 5 to 11 s, and movement that does not pause during hit reactions.
/// </summary>
public class IAZombieDormido : MonoBehaviour {
	public bool isPepino = false;
	
	/*Transform del jugador y de la mira el player*/
	private Transform targetPlayer;
	Transform player;
	
	/*valor de la distancia con el player*/
	float distance = 0;
	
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
	bool flag_ParticlesDie = false;
	
	/*Para que no salgan continuas animaciones*/
	bool flag_Death = false;
	
	/*particulas de muerte instanciadas*/
	private Transform particles;
	
	/*Booleano si el zombie esta siendo atacado*/
	bool isAnimationShot = false;
	
	/*Booleano para que no se repitan continuemente las animaciones*/
	bool cambioAnimacion =false;
	
	/*Variable para saber cada cierto cuando mira los estados*/
	float timeToVerify ;
	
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
		// Both lookups run once. A missing object makes every later Update that uses the result
		// throw.
		player = GameObject.Find("Player").GetComponent<Transform>();
		firsAnimation = "Walk_4";
		// This replaces "Walk_4" with the still-unassigned actualAnimation, so firsAnimation stays
		// null until CheckPlayerDistance sets it.
		firsAnimation = actualAnimation;
		timeToChange = Random.Range(5,12);
		// The integer range with min above max yields -1 or -2 degrees per frame.
		valueRotate = Random.Range(-1,-2);
		targetPlayer = GameObject.Find("tarGetBalaLook").GetComponent<Transform>();	
		
	}
	
	// Update is called once per frame
	void Update () {
		// While paused, burn and behaviour are frozen and the animation is stopped every frame.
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
			// Random.Range(1, 2) with integers is always 1.
			valueRotate = Random.Range(1, 2);
		}		
	}
	
	
	//<summary>Función que inicia el control del zombie</summary>
	private void controlZombie(){
		if(life <= 0){
			// flag_Death makes the death animation, notifications and sound run only once, since
			// this branch repeats every frame after death.
			if(!flag_Death){
				gameObject.animation.Play("Dead_1_Falling_front", PlayMode.StopSameLayer);
				StartCoroutine("deleteCapsule");
				notificateDie();
				
				flag_Death = true;
				
				SendMessage("diedSound");
			}
	        // From death: capsule off at 1 s, colliders removed after 2 s, particles once after 3
	        // s, destroyed after 4 s on a later frame.
	        timeToDie += Time.deltaTime;
	        if(timeToDie > 2){
				DeleteColliders(); 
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
				elapsedTime += Time.deltaTime;
				
				if(elapsedTime > 3){
					flag_awake = false;
					elapsedTime = 0;
					isWalking = true;
					isSleeping = false;
					// Only GetAnimacion reads actualAnimation. The clip actually played is
					// whatever the walk and follow code starts.
					actualAnimation = "kaka";
				}	
			}
		}
	}
	
	
	private void AnimationShoot(){
		elapsedTimeAnimationShoot += Time.deltaTime;
		
		if(elapsedTimeAnimationShoot > 0.5f){
			isAnimationShot = false;
			elapsedTimeAnimationShoot = 0;
		}
	}
	
	
	//<summary>Función que controla los colliders del zombie</summary>
	private void DeleteColliders(){
		// GetComponent returns the same first Collider twice, so one collider is removed per
		// frame.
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
		// timeLastHurt stays 0, so after 0.2 s of play every check in range starts an attack.
		if(timeLastHurt - Time.time < -0.2)
		{	
			SendMessage("attackSound");		
			StartCoroutine("visualAttack");
		}
	}
	
	//<summary>Función que desata las animaciones de ataque del zombie</summary>
	private IEnumerator visualAttack()
	{	
		// The damage lands 0.2 s after the attack sound starts.
		yield return new WaitForSeconds(0.2f);
		if(life <= 0) yield break;
		
		transform.LookAt(targetPlayer);
		
		//Control del ataque del pepino 
		if(isPepino){
			// Pepino zombies deal 2 life per hit and the others 1.
			Estats.life -= 2 ;
		}else{
			Estats.life -= 1;
		}
	
		PlayerDamage pd = GameObject.Find("PlayerDamage").GetComponent<PlayerDamage>();
		pd.ApplyDamage();
		
		randomAttack();
	}
	
	void randomAttack(){
		// This yields 1 or 2, choosing Attack_1 or Attack_3.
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

			// elapsedTime is shared with wandering and waking, so these timers reset one another.
			if(elapsedTime > timeToChange){
				isCollision = false;
				elapsedTime = 0;
				timeToChange = Random.Range(5, 12);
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
				isCollision = true;
				elapsedTime = 0;
				timeToChange = Random.Range(5, 12);
			}
		}
	}
	
	//<summary>Función que mueve al zombie</summary>
	private void MoveZombie(){
		// Unlike the feeding zombie, this one keeps translating during the hit reaction.
		if(isWalking){
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
	}
	
	//<summary>Función para comprobar la distancia con el jugador.</summary>
	/*Control de comprobacion de las distancias*/
	void CheckPlayerDistance(){ 
		elapsedTimeCheckState += Time.deltaTime;
		
		// The ray is cast about once per second. The first collider hit sets the distance, so
		// obstacles affect detection.
		if(elapsedTimeCheckState > 1 ){
			direction = player.transform.position -transform.position;
			
			RaycastHit hit;
			
			if(Physics.Raycast(transform.position, direction,out hit,100)){
				
				distance = hit.distance;
				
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
						aWake();
					}
				}else if(distance > distanciaVisionPlayer && !isSleeping){
					Debug.Log("Levantate");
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
		// Random.Range(1, 5) never returns 5, so Walk_5 is never chosen.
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
		// A missing named object causes a null reference. It is logged, and the messages after it
		// are skipped.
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
	
	/*Obtener estado en el que esta*/
	public string GetAnimacion(){
		return actualAnimation;
	}
	
	//<summary> Corutina para delatr capsule </summary>
	private IEnumerator deleteCapsule(){
		yield return new WaitForSeconds(1);
    	
		// Without a CapsuleCollider this throws and deleteIndicator is skipped.
		GetComponent<CapsuleCollider>().enabled = false;
		
		deleteIndicator();
	}
	
	//<summary>Funcion para eliminar el objeto selector</summary>
	private void deleteIndicator(){		
		try{
			// The selector is hidden by moving it 1000 units away.
			transform.Find("Seleccionador(Clone)").localPosition = new Vector3(1000,1000,1000);
		}catch(System.Exception){
			Debug.Log("Seleccionador no eliminado");
		}
	}
	
	//<summary>Función que busca en el zombie si está selecionado</summary>
	private bool lookIfIsSelected(){
		bool isSelected = false;	
		
		try{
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
			// Permanent burn: every second it deals 0.5 to 2.0 damage through QuitLife, which also
			// wakes the zombie.
			if (llamaradaTime>1){
				llamaradaTime = 0;
				SendMessage("QuitLife",Random.Range(1,5)*0.5f);
			}
			
			
		}
	}
	#endregion

	
	/*despertar al zombie*/
	public void aWake(){
		gameObject.animation.Play("Stand_Up_from_back", PlayMode.StopSameLayer);
		flag_awake = true;
		
	}

	/*funcion para obtener daño*/
	public void QuitLife(float quitLife){
		// A dead zombie takes no more hits.
		if(life <= 0) return;
		/*Animaciones*/
		if(!flag_awake){
			// Damage wakes the zombie regardless of distance.
			aWake();
		}
		
		life -= quitLife;
		
		if(!lookIfIsSelected()){
			GameObject.Find("Controlador").SendMessage("nuevoTiroZombieNoSeleccionado");
		}
		
		// While asleep, damage is applied without the hit animation.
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
