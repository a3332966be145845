/*
 * Spawns zombies at one fixed point on a level-dependent timer. It reads the level code from
 * Controlador and adds unpaused frame time until the interval elapses. On each expiry it spawns
 * only if the level limit isn't reached, fewer than eight are alive and isLooking is false, and it
 * reports the spawn to Controlador first. The zombie comes from five running or five walking
 * prefabs, with the running chance set by the code.
 */
using UnityEngine;
using AssemblyCSharp;

public class InstanciadorDerecha : MonoBehaviour {

	private float timeToInstantiate;
	/// <summary>
	/// Level 1 is used until getObjectReferences replaces it with the controller's code.
	/// </summary>
	private int code = 1;

	private float time;
	private GameObject controlador;
	private Controlador controller;


	private Vector3 vectorInstanciacion;
	
	//Zombies andando
	public GameObject zombieAndando1;
	public GameObject zombieAndando2;
	public GameObject zombieAndando3;
	public GameObject zombieAndando4;
	public GameObject zombieAndando5;
	
	//Zombies corriendo
	public GameObject zombieCorriendo1;
	public GameObject zombieCorriendo2;
	public GameObject zombieCorriendo3;
	public GameObject zombieCorriendo4;
	public GameObject zombieCorriendo5;



	// Use this for initialization
	void Start () {
		getObjectReferences ();
		setTimeToInstantiate ();

	}

	// Update is called once per frame
	void Update () {
		if (!PauseMode.enabled) {
			countDown ();
		}
	}

	private void getObjectReferences(){
		controller = (Controlador)FindObjectOfType (typeof(Controlador));
		code = controller.getSurvivalCode ();
		setTimeToInstantiate ();

		controlador = GameObject.Find ("Controlador");
		vectorInstanciacion = new Vector3(364.3973f,716.2177f,1190.32f);	

	}

	private void setTimeToInstantiate(){
		switch (code) {
			// Seconds between spawn attempts; codes outside 1–6 leave it at 0, so an attempt is
			// made every frame.
			case 1: timeToInstantiate = 3;
				break;
			case 2: timeToInstantiate = 7;
				break;
			case 3: timeToInstantiate = 3;
				break;
			case 4: timeToInstantiate = 3;
				break;
			case 5: timeToInstantiate = 3;
				break;
			case 6: timeToInstantiate = 1;
				break;
		}
	}

	private void countDown(){
		// With code 1 the interval is 3, so time grows by deltaTime each frame until it reaches 3.
		if (timeToInstantiate > time) {
			time += Time.deltaTime;
		} else {
			Debug.Log("Instancia");
			// The timer resets even when no zombie is allowed, so a blocked attempt waits another
			// full interval.
			time = 0;
			if(controller.getZombiesAdded() < controller.getLimitZombies() && controller.getZombiesInLevel() < 8 && !isLooking){
				// The count is reported before instantiating, so the limit check on the next
				// attempt already includes this zombie.
				controlador.SendMessage("newZombieAdded");
				instantiateZombie();
			}
		}
	}

	private void instantiateZombie(){
		int zombieType = switchZombieType();
		if (zombieType == 1) {
			// The integer Random.Range excludes its maximum, so this picks 1 to 5, one per prefab.
			int number = Random.Range (1, 6);
			switch(number){
				case 1:
				Instantiate(zombieCorriendo1,vectorInstanciacion,new Quaternion(0,0,0,0));
					break;
				case 2:
				Instantiate(zombieCorriendo2,vectorInstanciacion,new Quaternion(0,0,0,0));
					break;
				case 3:
				Instantiate(zombieCorriendo3,vectorInstanciacion,new Quaternion(0,0,0,0));
					break;
				case 4:
				Instantiate(zombieCorriendo4,vectorInstanciacion,new Quaternion(0,0,0,0));
					break;
				case 5:
				Instantiate(zombieCorriendo5,vectorInstanciacion,new Quaternion(0,0,0,0));
					break;
			}
		} else {
			int number = Random.Range (1, 6);
			switch(number){
				case 1:
				Instantiate(zombieAndando1,vectorInstanciacion,new Quaternion(0,0,0,0));
					break;
				case 2:
				Instantiate(zombieAndando2,vectorInstanciacion,new Quaternion(0,0,0,0));
					break;
				case 3:
				Instantiate(zombieAndando3,vectorInstanciacion,new Quaternion(0,0,0,0));
					break;
				case 4:
				Instantiate(zombieAndando4,vectorInstanciacion,new Quaternion(0,0,0,0));
					break;
				case 5:
				Instantiate(zombieAndando5,vectorInstanciacion,new Quaternion(0,0,0,0));
					break;
			}
		}


	}

	private int switchZombieType(){
		int random = 0;

		switch (code) {
		// Only a result of 1 picks a runner. Chances are 1/8 for code 1, 1/3 for codes 3 and 4,
		// 1/4 for code 5 and 1/2 for code 6. Code 2 draws 2–4, so it always spawns walkers.
		case 1: random = Random.Range(1, 9);
				break;
		case 2: random = Random.Range(2, 5);
				break;
		case 3: random = Random.Range(1, 4);
				break;
		case 4: random = Random.Range(1, 4);
				break;
		case 5: random = Random.Range(1, 5);
				break;
		case 6: random = Random.Range(1, 3);
				break;
		}

		if (random == 1)
			return 1;

		return 2;
	}

	/// <summary>
	/// While true, countDown still resets its timer but spawns nothing.
	/// </summary>
	private bool isLooking;

	public void looking(){
		isLooking = true;
	}

	public void notLooking(){
		isLooking = false;
	}
}
