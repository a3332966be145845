/*
 * Drives one fast zombie each frame. While alive it walks straight on a timer, turns after bumping
 * another zombie, and checks once a second by raycast whether the player is in attack or sight
 * range, then chases or attacks. Once life reaches zero it plays a timed death sequence and
 * destroys itself. The helpers called from controlZombie read and set the shared flags isWalking,
 * isFollowingPlayer, isAttacking, isCollision and isAnimationShot in a fixed order. Damage arrives
 * through QuitLife, either directly or from the fire effect, and sounds, kills and hits are
 * reported by SendMessage to this object and to scene objects found by name.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using AssemblyCSharp;


public class IAZombieRapido : MonoBehaviour
{		
	/// <summary>
	/// Hit points. controlZombie starts the death sequence once this is zero or below, and QuitLife
	/// ignores damage from then on.
	/// </summary>
	public float life = 5;
		
	private Transform targetPlayer;
	private Transform player;
	private float distance = 0;

	/// <summary>
	/// Walking speed in units per second for MoveZombie, also used as the Slerp rate when turning
	/// toward the player in Following.
	/// </summary>
	private float speed = 1;
	/// <summary>
	/// Chase speed in units per second while following the player.
	/// </summary>
	private float speedFollowing = 5;		
	
	/// <summary>
	/// Timer shared by ChagueDirectionRandom and RotateZombie; it times the straight walk while
	/// isCollision is false and the turn while it is true.
	/// </summary>
	private float elapsedTime = 0;
	/// <summary>
	/// Length in seconds of the current walk or turn phase; integer Random.Range(5, 12) gives 5 to
	/// 11.
	/// </summary>
	private float timeToChange;	
		
	private float timeToCollision;
	private float valueRotate = 0.0f;
	
	private float elapsedTimeCheckState = 0;
	
	/// <summary>
	/// Sight range. A raycast hit on the player closer than this but beyond 3 units starts a chase,
	/// and any hit farther away returns the zombie to walking.
	/// </summary>
	public float distanciaVisionPlayer = 14.0f;
	
	/// <summary>
	/// Seconds since death; it drives collider removal at 2 s, particles at 3 s and destruction
	/// after 4 s.
	/// </summary>
	private float timeToDie;
	
	private float elapsedTimeAnimationShoot = 0;
	
	private Vector3 direction;
	
	private bool isFollowingPlayer = false;
	private bool isCollision = false;
	private bool isAttacking = false;
	private bool isWalking = false;
	
	private bool flagChangeState;
	
	private Quaternion newRotation;
	private Quaternion playerInverseRotation;
	
	private string actualAnimation;
	/// <summary>
	/// Walk clip chosen once in Start; Walking replays it whenever the zombie goes back to
	/// wandering.
	/// </summary>
	private string firsAnimation;
	
	private bool flag_ParticlesDie;
	private bool flag_Death;
	
	public Transform particlesDead;
	
	private Transform particles;
	
	/// <summary>
	/// True for 0.2 s after a hit. During that time walking and chasing are suspended, and further
	/// hits do not replay the hurt clip.
	/// </summary>
	private bool isAnimationShot = false;
	private bool cambioAnimacion = false;
	
	private float timeToVerify = 0;
	private float timeLastHurt = 0;
	
	private string ultimaAnimacionGuardada = string.Empty;
	
	/// <summary>
	/// Set by llamaradaEnTuCara and not cleared here, so fire damage repeats every second from then
	/// on.
	/// </summary>
	private bool llamarada = false;
	private float llamaradaTime = 0;
	
	/// <summary>
	/// Stronger variant: attack range grows from 3 to 4.5 units and each attack removes 2 instead
	/// of 1 from Estats.life.
	/// </summary>
	public bool isPepino = false;

	void Start ()
	{
		// Both lookups need objects named Player and tarGetBalaLook in the scene; Find returns
		// null otherwise and the chained GetComponent throws.
		player = GameObject.Find("Player").GetComponent<Transform>();		
		
		RandomAnimation();
		
		// Must follow RandomAnimation, which sets actualAnimation, and precede Walking, which
		// plays firsAnimation.
		firsAnimation = actualAnimation;
		
		Walking();
			
		timeToChange = UnityEngine.Random.Range(5,12);
		
		valueRotate = UnityEngine.Random.Range(-1, -2);
		
		targetPlayer = GameObject.Find("tarGetBalaLook").GetComponent<Transform>();
		
	}

	void Update ()
	{			
		// efectosLlama runs before controlZombie, and SendMessage is synchronous, so fire damage
		// taken this frame reaches the life check in the same frame.
		if(!PauseMode.enabled)
			efectosLlama();
		
		
		if(!PauseMode.enabled)
			controlZombie();
		
	    // While paused, neither the AI nor the fire timer advances, and any running clip is
	    // stopped every frame.
	    if(PauseMode.enabled){
					
			animation.Stop();
		}

	}
	
	private void OnCollisionEnter(Collision collision)
	{
		// Only bumping another zombie starts a turn. Integer Range(1, 2) always yields 1, so the
		// turn is one degree per frame.
		if(collision.collider.tag == "zombie")
		{
			isCollision = true;
			valueRotate = UnityEngine.Random.Range(1, 2);
		}
	}	

		
	private void controlZombie()
	{
		if(life <= 0)
		{
			// The first dead frame runs the one-time steps; the flag keeps them from repeating
			// while timeToDie counts up.
			if(!flag_Death)
			{
				animation.Play("Dead_1_Falling_front", PlayMode.StopAll);
				
				StartCoroutine("deleteCapsule");
				
				notificateDie();			
				
				flag_Death = true;
				
				SendMessage("diedSound");
			}						
							
			timeToDie += Time.deltaTime;
			
			   if(timeToDie > 2)
			   {					
				   // Called every frame past 2 s; each call destroys a Collider found on the
				   // object.
				   DeleteColliders();
				   
				   
				   // Example: at 3.01 s particles spawn 0.8 units below and become children so
				   // they move with the object. Frames between then and 4 s do nothing, and the
				   // first frame past 4 s destroys the object together with its particles.
				   if(timeToDie > 3 && !flag_ParticlesDie)
				   {	
					   Vector3 newPosition = new Vector3(transform.position.x, transform.position.y - 0.8f, transform.position.z);
	                   
					   particles = Instantiate(particlesDead, newPosition, transform.rotation) as Transform;
					   
					   particles.transform.parent = transform;					 
					   
					   flag_ParticlesDie = true;
				   } 
				   else if(timeToDie > 4)
				   {
					   Destroy(gameObject);
				   }
				   
				}
				
		} else {
		
		   // Order matters: the distance check can switch walking, chasing or attacking before the
		   // turn timers and the chase movement read those flags in the same frame.
		   MoveZombie();								
			
		   CheckPlayerDistance();			
		
		   ChagueDirectionRandom();
		
		   RotateZombie();

		   Following();
		
		   if(isAnimationShot)
		   {				
			
			  AnimationShoot();
		   }
	   }
		
		
	}
	
	/// <summary>
	/// Ends the hit reaction once more than 0.2 s have built up, and resets the timer for the next
	/// hit.
	/// </summary>
	private void AnimationShoot()
	{
		elapsedTimeAnimationShoot += Time.deltaTime;
		
		if(elapsedTimeAnimationShoot > 0.2f)
		{
			isAnimationShot = false;
			
			elapsedTimeAnimationShoot = 0;
		}		
		
	}
	
	private void DeleteColliders()
	{
		Collider box = gameObject.GetComponent<Collider>();
        Collider capsules = gameObject.GetComponent<Collider>(); 
		
		Destroy(box);				
		Destroy(capsules);						
	}
	
	private void Following()
	{
		// LookAt snaps toward targetPlayer, then the Slerp eases toward facing the player's
		// position at speed times deltaTime, and the zombie advances 5 units per second along that
		// heading.
		if(isFollowingPlayer && !isAnimationShot)
		{
			transform.LookAt(targetPlayer);
			
			playerInverseRotation = Quaternion.LookRotation(player.position - transform.position);			
			
			transform.rotation = Quaternion.Slerp(transform.rotation, playerInverseRotation, speed * Time.deltaTime);
			
			transform.position += transform.forward * speedFollowing * Time.deltaTime;
			
			isWalking = false;
			
			isAttacking = false;
		}
	}
	
	private void Walking()
	{		
		if(!isAnimationShot)
		   animation.Play(firsAnimation, PlayMode.StopAll);		
	}
	
	private void Attack()
	{					
		// Example: with timeLastHurt 10 and Time.time 10.3 the difference is -0.3, which is below
		// -0.2, so the attack sound and strike start.
		if(timeLastHurt - Time.time < (-0.2))
		{
			SendMessage("attackSound");
			
			StartCoroutine("visualAttack");			
		}
	}
	
	
	IEnumerator visualAttack()
	{
		// Damage lands 0.2 s after the attack sound; a zombie that died during that wait deals
		// none.
		yield return new WaitForSeconds(0.2f);
		if(life <= 0) yield break;
		
		transform.LookAt(targetPlayer);
		
		// Aqui creg que se debe quitar vida
		if(isPepino)
		{
			Estats.life -= 2;
		} else {
			Estats.life -= 1;
		}
		
		// Needs a scene object named PlayerDamage that carries a PlayerDamage component.
		PlayerDamage pd = GameObject.Find("PlayerDamage").GetComponent<PlayerDamage>();
		
		pd.ApplyDamage();
		
		randomAttack();
	}
	
	private void randomAttack()
	{
		if(!flag_Death)
		{
			// Integer Range(1, 3) yields 1 or 2, matching the two cases.
			int random = UnityEngine.Random.Range(1,3);
			switch(random){
				case 1:
					animation.Play("Attack_1", PlayMode.StopAll);
					actualAnimation = "Attack_1";
					break;
					
				case 2:
					animation.Play("Attack_3", PlayMode.StopAll);
					actualAnimation = "Attack_3";
					break;				
			}	
		}
	}
	
	private void RotateZombie()
	{	
		// Turns only while wandering after a bump or after ChagueDirectionRandom's timer ran out.
		// When the turn time is up, isCollision clears and the straight-walk timer takes over
		// again.
		if(!isAttacking  && !isFollowingPlayer && isCollision)
		{
			elapsedTime += Time.deltaTime;
			
			if(elapsedTime > timeToChange)
			{	
				isCollision = false;
				
				elapsedTime = 0;
				
				timeToChange = UnityEngine.Random.Range(5,12);
	
			    valueRotate = UnityEngine.Random.Range(-1, -2);
			}
		
			// Rotation is applied per frame and not scaled by deltaTime, so the turn rate follows
			// the frame rate.
			transform.Rotate(0, valueRotate, 0);
		}
	}
		
	/// <summary>
	/// Advances elapsedTime only while the zombie wanders, so that RotateZombie alone times a turn.
	/// </summary>
	private void ChagueDirectionRandom()
	{	
		if(!isFollowingPlayer && !isAttacking && !isCollision)
		{
			elapsedTime += Time.deltaTime;
			
			if(elapsedTime > timeToChange)
			{
				isCollision = true;
				
				elapsedTime = 0;
				
				timeToChange = UnityEngine.Random.Range(5,12);			
			}
		}
	}	
	
	private void MoveZombie()
	{
		// Moves along the local forward axis by speed times deltaTime each frame.
		if(isWalking && !isAnimationShot)
		   transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
	
		
	private void CheckPlayerDistance()
	{		
		elapsedTimeCheckState += Time.deltaTime;
		
		// Runs only once more than a second has built up, so state changes lag the player by up to
		// about a second.
		if(elapsedTimeCheckState > 1)
		{												
	        direction = player.transform.position - transform.position;
			
		     RaycastHit hit;
		     // The ray goes toward the player's pivot and stops at the first collider within 100
		     // units. If that collider is a wall or another zombie, the tag tests fail and state
		     // stays as it was, unless the hit lies beyond sight range.
		     if( Physics.Raycast(transform.position, direction, out hit, 100))
		      {
		    	                  			
				  distance = hit.distance; 
				
				  float distAttack = 3;
				  
				  if(isPepino)
				  {
					  distAttack *= 1.5f;
				  }
				
				  // Example: a normal zombie at 2.5 units attacks; at exactly 3.0 no branch
				  // matches and state is unchanged; a pepino zombie at 4 units attacks because 4
				  // is under 4.5.
				  if(distance < distAttack &&  hit.collider.tag == "Player")
                  {								
					  isWalking = false;
					  isFollowingPlayer = false;
					  isAttacking = true;            					
					  Attack();										
                  }
			      else if(distance < distanciaVisionPlayer && distance > 3 && hit.collider.tag == "Player")
                  {
					  // Run_1 restarts on every check while the player stays in sight range.
					  animation.Play("Run_1", PlayMode.StopAll);
					  
					  actualAnimation = "Run_1";
					  
		              isAttacking = false;
			          isFollowingPlayer = true;                    
					  isWalking = false;
                  }
                  else if(distance > distanciaVisionPlayer)
                  {			                    
					 isAttacking = false;                     
					 isFollowingPlayer = false;                              
					 isWalking = true;
				     Walking();					 
				  }			  			 			      
		      }					
			
			elapsedTimeCheckState = 0;
		}
	}
	
			
	private void RandomAnimation()
	{
		// Picks this zombie's walk clip and records its name in actualAnimation, which Start then
		// copies into firsAnimation.
		int random = UnityEngine.Random.Range(1, 5);
		
		if(random == 1)
		{		  
			animation.Play("Walk_1", PlayMode.StopAll);	
			
			actualAnimation = "Walk_1";
		} else if(random == 2)
		{		 			
			animation.Play("Walk_2", PlayMode.StopAll);	
			
			actualAnimation = "Walk_2";
		} else if(random == 3){
			
			animation.Play("Walk_3", PlayMode.StopAll);	
			
			actualAnimation = "Walk_3";			
			
		} else if(random == 4){
			
			animation.Play("Walk_4", PlayMode.StopAll);	
			
			actualAnimation = "Walk_4";			
			
		} else {
			
			animation.Play("Walk_5", PlayMode.StopAll);	
			
			actualAnimation = "Walk_5";			
		}
	}	
	
	
	private void notificateDie()
	{		
		// Any exception, such as from a missing ZombiesKilled or Controlador object, is logged,
		// and the messages after the failing call are not sent.
		try
		{
			
		    GameObject.Find("ZombiesKilled").SendMessage("nuevaMuerte");
		    
		    GameObject.Find("Controlador").SendMessage("newZombieDied");
		
			// Controlador is told whether the dead zombie carried a ZombieSeleccionado component.
			if(lookIfIsSelected())
			{
		        GameObject.Find("Controlador").SendMessage("newSelectedZombieDied",true);
			} else 
			{
				GameObject.Find("Controlador").SendMessage("newSelectedZombieDied",false);
			}
		} catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}
	
	IEnumerator deleteCapsule()
	{
	    // One second into death the capsule collider is disabled, before DeleteColliders starts at
	    // two seconds.
	    yield return new WaitForSeconds(1.0f);
		
		GetComponent<CapsuleCollider>().enabled = false;
		
		deleteIndicator();
	}
	
	private void deleteIndicator()
	{
		try 
		{
			// The selection marker child is moved far away rather than destroyed. If no such child
			// exists, Find returns null and the resulting exception is logged.
			transform.Find("Seleccionador(Clone)").localPosition = new Vector3(1000, 1000, 1000);
		}
		catch(Exception)
		{
			Debug.Log("Seleccionador no eliminado");
		}
	}
	
	private bool lookIfIsSelected()
	{
		bool isSelected = false;
		
		try{
			// Only the presence of the component counts; its selectedZombie value is not read.
			ZombieSeleccionado sel = GetComponent<ZombieSeleccionado>();
			
			if(sel != null)
			{
				isSelected = true;
			}
		} catch(Exception)
		{
			isSelected = false;
		}
		
		return isSelected;
	}
	
	private void efectosLlama()
	{
		if(llamarada == true)
		{
			llamaradaTime += Time.deltaTime;
			
			// Each whole second of burning sends QuitLife to this object with 0.5 to 2.0 damage,
			// the integer draw of 1 to 4 halved.
			if(llamaradaTime > 1f)
			{
				llamaradaTime = 0;
				
				SendMessage("QuitLife", UnityEngine.Random.Range(1, 5) * 0.5f);
			}			
		}
	}
	
	////////////////////// Funciones Publicas - Para IAZombieRapido 
	
	public string GetAnimacion()
	{
		// Returns the last name stored by RandomAnimation, the run branch or randomAttack; walk
		// replays, hurt and death clips leave it unchanged.
		return actualAnimation;
	}
		
	///////////////////////////////////////////////
	
	
	////////// Funciones Publicas
	
    public void QuitLife(float quitLife)
	{	
		// A dead zombie takes no more hits.
		if(life <= 0) return;

		// Life is reduced before the checks, so a hit that drops life to zero still reports to
		// Controlador and plays the hurt reaction; the death sequence starts on the next
		// controlZombie call.
		life -= quitLife;
		
		// Controlador counts hits on zombies that lack ZombieSeleccionado.
		if(!lookIfIsSelected())
		   GameObject.Find("Controlador").SendMessage("nuevoTiroZombieNoSeleccionado");
		
		if(!isAnimationShot)
		{
		   SendMessage("hurtSound");
			
		   animation.Play("Getting_shot_1", PlayMode.StopAll);
		
		   isAnimationShot = true;
	    }
	}
	
	public void llamaradaEnTuCara()
	{
		// Starts the once-a-second fire damage in efectosLlama.
		llamarada = true;
	}
	///////////////////////////////////////////////
}
