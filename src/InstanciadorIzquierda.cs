/*
 * Spawns zombies at a fixed point on a repeating timer whose interval and mix of running and
 * walking types depend on the survival code read from Controlador. Each unpaused frame, countDown
 * adds elapsed time. When the interval is reached, it restarts and spawns only if the controller
 * is under its zombie limit, fewer than 8 zombies are in the level and the looking flag is off.
 * That flag is switched by the looking and notLooking messages, which SurvivalPlayer sends based
 * on where the camera points. Before each spawn, Controlador is told through newZombieAdded.
 */
using UnityEngine;
using AssemblyCSharp;

public class InstanciadorIzquierda : MonoBehaviour
{
    // Variables del tiempo de instanciacion de zombies
    private float timeToInstantiate;
    private float time;
    private GameObject controlador;
    private Controlador controller;
    private Vector3 vectorInstanciacion;
    private bool isLooking;
        
    public GameObject zombieAndando1;
    public GameObject zombieAndando2;
    public GameObject zombieAndando3;
    public GameObject zombieAndando4;
    public GameObject zombieAndando5;

    public GameObject zombieCorriendo1;
    public GameObject zombieCorriendo2;
    public GameObject zombieCorriendo3;
    public GameObject zombieCorriendo4;
    public GameObject zombieCorriendo5;
    /// <summary>
    /// Survival code; getObjectReferences replaces the default 1 with the controller's value.
    /// </summary>
    private int code = 1;

	// Use this for initialization
	void Start ()
    {
        getObjectReferences();
        setTimeToInstantiate();
    }
	
	void Update ()
    {
        if (!PauseMode.enabled)
        {
            countDown();
        }
    }

    // Obtenemos las referencias a los objetos necesarios
    private void getObjectReferences()
    {
        // Takes whichever Controlador FindObjectOfType returns and its survival code, then sets
        // the interval from that code.
        controller = (Controlador)FindObjectOfType(typeof(Controlador));
        code = controller.getSurvivalCode();
        setTimeToInstantiate();

        controlador = GameObject.Find("Controlador");
        // World-space spawn point used for every zombie from this side.
        vectorInstanciacion = new Vector3(329.6989f, 715.7126f, 1188.262f);
    }

    /*
     * Setea el tiempo de instanciacion dependiendo del modo de juego en el que nos encontremos
     */
    private void setTimeToInstantiate()
    {
        // Seconds between spawn attempts for each code; any other code leaves 0, so every frame
        // becomes an attempt.
        switch(code)
        {
            case 1:
                timeToInstantiate = 3.0f;
                break;
            case 2:
                timeToInstantiate = 7.0f;
                break;
            case 3:
                timeToInstantiate = 3.0f;
                break;
            case 4:
                timeToInstantiate = 4.0f;
                break;
            case 5:
                timeToInstantiate = 3.0f;
                break;
            case 6:
                timeToInstantiate = 1.0f;
                break;
        }
    }

    // Hace un cuenta atras para instanciar el siguiente zombie
    private void countDown()
    {
        // The attempt frame itself adds no time, and the timer restarts even when the spawn is
        // blocked, so a blocked attempt waits a full interval.
        if (timeToInstantiate > time)
        {
            time += Time.deltaTime;
        }
        else
        {
            time = 0;
             // With code 2, for example, an attempt comes every 7 seconds and succeeds only while
             // all three conditions hold.
             if (controller.getZombiesAdded() < controller.getLimitZombies() &&
                controller.getZombiesInLevel() < 8 &&
                !isLooking)
             {
                 controlador.SendMessage("newZombieAdded");
                 instantiateZombie();
             }
        }
    }

    // Crea un nuevo zombie
    private void instantiateZombie()
    {
        int zombieType = switchZombieType();
        
        if(zombieType == 1)
        {
            // Random.Range with ints excludes the maximum, so codes 1 to 5 pick one of the five
            // prefabs evenly.
            int zombieCode = Random.Range(1, 6);
            switch (zombieCode)
            {
                case 1:
                    Instantiate(zombieCorriendo1, vectorInstanciacion, new Quaternion(0, 0, 0, 0));
                    break;

                case 2:
                    Instantiate(zombieCorriendo2, vectorInstanciacion, new Quaternion(0, 0, 0, 0));
                    break;

                case 3:
                    Instantiate(zombieCorriendo3, vectorInstanciacion, new Quaternion(0, 0, 0, 0));
                    break;

                case 4:
                    Instantiate(zombieCorriendo4, vectorInstanciacion, new Quaternion(0, 0, 0, 0));
                    break;

                case 5:
                    Instantiate(zombieCorriendo5, vectorInstanciacion, new Quaternion(0, 0, 0, 0));
                    break;
            }
        }
        else
        {
            int zombieCode = Random.Range(1, 6);
            switch (zombieCode)
            {
                case 1:
                    Instantiate(zombieAndando1, vectorInstanciacion, new Quaternion(0, 0, 0, 0));
                    break;

                case 2:
                    Instantiate(zombieAndando2, vectorInstanciacion, new Quaternion(0, 0, 0, 0));
                    break;

                case 3:
                    Instantiate(zombieAndando3, vectorInstanciacion, new Quaternion(0, 0, 0, 0));
                    break;

                case 4:
                    Instantiate(zombieAndando4, vectorInstanciacion, new Quaternion(0, 0, 0, 0));
                    break;

                case 5:
                    Instantiate(zombieAndando5, vectorInstanciacion, new Quaternion(0, 0, 0, 0));
                    break;
            }
        }
    }

    // Determina aleatoriamente que tipo de zombie se va a instanciar
     private int switchZombieType()
     {
         // Returns 1 (running) only when random is 1. Code 1 draws 1 to 8 for a 1 in 8 chance,
         // codes 3 and 4 give 1 in 3, code 5 gives 1 in 4 and code 6 gives 1 in 2. Code 2 draws 2
         // to 4, and any other code leaves 0, so those always yield walking zombies.
         int random = 0;
         switch(code)
         {
             case 1:
                 random = Random.Range(1, 1 + 8);
                 break;

             case 2:
                 random = Random.Range(2, 2 + 3);
                 break;

             case 3:
                 random = Random.Range(1, 1 + 3);
                 break;

             case 4:
                 random = Random.Range(1, 1 + 3);
                 break;

             case 5:
                 random = Random.Range(1, 1 + 4);
                 break;

             case 6:
                 random = Random.Range(1, 1 + 2);
                 break;
         }

        if (random == 1)
            return 1;
        else
            return 2;
     }

     /// <summary>
     /// While this is set, countDown skips spawning.
     /// </summary>
     public void looking()
     {
        isLooking = true;
     }

    public void notLooking()
     {
        isLooking = false;
     }
}
