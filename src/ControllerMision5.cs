/*
 * Runs one mission level. At Start it passes the zombie count on, enlarges the tagged zombies and
 * sets their life, trims the ammo pickups to a weapon-scaled number, and shows the mission
 * message. Each frame it watches for Escape to pause and for kills reaching the level total. Other
 * objects report kills, headshots, pickups and player death through the public methods. Reaching
 * the kill total leads to the success screen and a star score; death, or running dry with no
 * chargers left, leads to the failure screen. Both endings set CampaignCam's static fields and
 * load CampaignMode.
 */
using UnityEngine;
using System;
using System.Collections;
using AssemblyCSharp;

public class ControllerMision5 : MonoBehaviour {

    public GameObject pauseMenu;
    public GameObject ocultador;
    public GameObject misionCumplida;
    public GameObject misionFallida;
    public GameObject informador;
    /// <summary>
    /// Kills needed to finish. It is sent to ZombiesInLevel at Start and compared with
    /// zombiesKilled every frame.
    /// </summary>
    public int zombiesInLevel = 10;
    /// <summary>
    /// Base pickup count. Start rescales it by weapon, and each pickup lowers it by one; at zero,
    /// noMoreBullets starts the failure chain.
    /// </summary>
    public int chargers = 7;

    /// <summary>
    /// Guard for the success sequence, since comprobarMisionCumplida keeps starting
    /// ocultarElementos every frame while the counts match.
    /// </summary>
    private bool ocultado = false;
    private bool fallida = false;
    public int headShots = 0;
    public int zombiesKilled = 0;
    /// <summary>
    /// Time of the last counted headshot. It starts at 0, so no headshot counts until Time.time
    /// passes 1.
    /// </summary>
    private float lastHeadShot = 0;

    // Use this for initialization

    void Start ()
    {
        GameObject.Find("ZombiesInLevel").SendMessage("setNumberZombies", zombiesInLevel);
        tunearZombies();
        setChargers();
         StartCoroutine("mostrarInformador");
    }
	
	// Update is called once per frame

	void Update ()
    {
        comprobarMisionCumplida();
        // Escape opens the menu only when the game is not already paused; it plays the camera's
        // second AudioSource and disables the player's scripts.
        if (!PauseMode.enabled && Input.GetKeyDown(KeyCode.Escape)) {
            GameObject.Find("Main Camera").GetComponents<AudioSource>()[1].Play();
            Instantiate(pauseMenu, new Vector3(0, 0, 0), Quaternion.identity);
            PauseMode.enabled = true;
            deshabilitarPlayerScripts();
        }
	}

    void deshabilitarPlayerScripts() {
        MonoBehaviour[]  scripts = GameObject.Find("Player").GetComponents<MonoBehaviour>();

        // Disables the first six MonoBehaviours on Player. If there are fewer, each out-of-range
        // index throws and is logged, and the loop carries on.
        for (int i = 0; i < 6; i++) {
            try {
               scripts[i].enabled=false;
            } catch (Exception ex) {
                Debug.Log(ex.Message);
            }
        }
    }

    //Modifica los valores tanto de los zombies normales como de los zombies rapidos
    void tunearZombies() {
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("zombie");
        for (int i = 0; i < zombies.Length; i++) {
            zombies[i].transform.localScale = new Vector3(3, 3, 3);
            // A zombie without IAZombie makes this access throw, and the catch falls back to
            // IAZombieRapido.
            try {
                zombies[i].GetComponent<IAZombie>().life = 15;
            } catch (Exception) {
                zombies[i].GetComponent<IAZombieRapido>().life = 15;
            }
        }
    }

    void setNumberChargers() {
        // A weapon without a case, such as PISTOLA, keeps the base count, and KATANA gets none.
        // The cast truncates: a factor of 1.5 turns 7 into 10 (10.5).
        switch (PlayerData.getSelectedWeapon()) {
            case "AK47": chargers = (int) (chargers * Mision.pAk47);
                break;
            case "MP5": chargers = (int) (chargers * Mision.pMp5);
                break;
            case "SNIPER": chargers = (int) (chargers * Mision.pSniper);
                break;
            case "SHOTGUN": chargers = (int) (chargers * Mision.pShotgun);
                break;
            case "KATANA": chargers = 0;
                break;
        }

    }

    void setChargers() {
        setNumberChargers();
        int group1 = 0, group2 = 0, group3 = 0;
        // Splits the count into three groups, with the remainder going to group1: 7 gives 3, 2, 2
        // and 8 gives 4, 2, 2. For a non-negative count the three groups add up to chargers.
        if (chargers%3 == 0) {
            group1 = chargers / 3;
            group2 = group1;
            group3 = group1;
        } else if (chargers % 3 == 1) {
            group1 = (chargers/3)+1;
            group2 = chargers/3;
            group3 = chargers/3;
        } else if (chargers % 3 == 2) {
            group1 = (chargers/3)+2;
            group2 = chargers/3;
            group3 = chargers/3;
        }
        Debug.Log("Group1: " + group1 + "| Group2: " + group2 + "| Group3: " + group3);
        deleteInvalidChargers(group1, group2, group3);
        
    }

    void deleteInvalidChargers(int group1, int group2, int group3) {
        setGroup1(group1);
        setGroup2(group2);
        setGroup3(group3);
    }

    /// <summary>
    /// Keeps the first number of tagged objects, in the order FindGameObjectsWithTag returns them,
    /// and destroys the rest; a number of 0 removes them all. setGroup2 and setGroup3 apply the
    /// same rule to their own tags.
    /// </summary>
    void setGroup1(int number) {
        GameObject[] chargers = GameObject.FindGameObjectsWithTag("chargergroup1");
        for (int i = 0; i < chargers.Length; i++) {
            if ((i+1) > number) {
                Destroy(chargers[i].gameObject);
            }
        }
    }

    void setGroup2(int number) {
        GameObject[] chargers = GameObject.FindGameObjectsWithTag("chargergroup2");
        for (int i = 0; i < chargers.Length; i++) {
            if ((i + 1) > number) {
                Destroy(chargers[i].gameObject);
            }
        }
    }

    void setGroup3(int number) {
        GameObject[] chargers = GameObject.FindGameObjectsWithTag("chargergroup3");
        for (int i = 0; i < chargers.Length; i++) {
            if ((i + 1) > number) {
                Destroy(chargers[i].gameObject);
            }
        }
    }


    void comprobarMisionCumplida() {
        // Once the counts are equal, a new coroutine starts every frame; only the first one past
        // the one-second wait acts, because it sets ocultado.
        if (zombiesKilled == zombiesInLevel) {
            StartCoroutine("ocultarElementos");
        } 
    }


    private IEnumerator ocultarElementos() {
        yield return new WaitForSeconds(1);
        
        if (!ocultado) {
            ocultado = true;
            Instantiate(ocultador);

            // GameObject.Find returns null for an object that is missing or inactive, so its
            // SetActive call throws and the HUD objects after it stay active. The finally block
            // still shows the success screen.
            try {
                GameObject.Find("LeftTouchPad").SetActive(false);
                GameObject.Find("PauseButton").SetActive(false);
                GameObject.Find("PlayerDamage").SetActive(false);
                GameObject.Find("PlayerInfo").SetActive(false);
                GameObject.Find("RightTouchPad").SetActive(false);
                GameObject.Find("ShootButton").SetActive(false);
                GameObject.Find("SurvivalInfo").SetActive(false);
                GameObject.Find("Mira").SetActive(false);
                GameObject.Find("PointButton").SetActive(false);
            } catch (Exception ex) {
                Debug.Log(ex.Message);
            } finally {
                Instantiate(misionCumplida);
                GameObject.Find("Main Camera").GetComponents<AudioSource>()[2].Play();
                // Finds the text child of the spawned instance by its clone path and writes the
                // localized success message.
                GameObject.Find("ArmaDesbloqueada(Clone)/Text").guiText.text = misionCumplidaText();

                StartCoroutine("goToCampaignMode");
            }
        } 
    }

    private IEnumerator goToCampaignMode() {
        
        yield return new WaitForSeconds(1.5f);
        // Takes the mission number from the scene name as the text after the first 'n'. For a name
        // like Mision5, Split('n') gives Misio and 5, so the number is 5.
        int misionNumber = int.Parse(Application.loadedLevelName.Split('n')[1]);
        CampaignCam.MISION_TO_UNLOCK = misionNumber;
        CampaignCam.STARS = calculateStars();

        Application.LoadLevel("CampaignMode");

    }

    /// <summary>
    /// Three stars need headShots equal to zombiesInLevel and life at 10. Either one alone gives
    /// two stars, and neither gives one.
    /// </summary>
    int calculateStars() {
        int stars = 0;
        if (headShots == zombiesInLevel && Estats.life == 10) {
            stars = 3;
        } else if (headShots == zombiesInLevel) {
            stars = 2;
        } else if (Estats.life == 10) {
            stars = 2;
        } else {
            stars = 1;
        }
        return stars;
    }     

    private IEnumerator mostrarMisionFallida() {
        // Death and running out of ammo can both end the mission; the failure is shown once.
        if (fallida) yield break;
        fallida = true;
        yield return new WaitForSeconds(0);
        Instantiate(ocultador);
        GameObject.Find("Main Camera").GetComponents<AudioSource>()[2].Play();
        Instantiate(misionFallida, new Vector3(0.5f, 0.5f, 3.0f), new Quaternion(0, 0, 0, 0));
        GameObject.Find("ArmaBloqueada(Clone)/Text").guiText.text = misionFallidaText();

        // The failure path also sets MISION_TO_UNLOCK to this mission's number, but it leaves
        // STARS unchanged.
        CampaignCam.MISION_TO_UNLOCK = int.Parse(Application.loadedLevelName.Split('n')[1]);

        StartCoroutine("vuelveAlMenu");
    }

    private IEnumerator vuelveAlMenu() {
        yield return new WaitForSeconds(1);

        Application.LoadLevel("CampaignMode");
    }

    /// <summary>
    /// Shows the informer one second in and hides the crosshair; eliminarInformador removes the
    /// informer two seconds later.
    /// </summary>
    private IEnumerator mostrarInformador() {
        yield return new WaitForSeconds(1);
        Instantiate(informador);
        GameObject.Find("MisionInformer(Clone)/Text").SendMessage("setMessage", InformationMessage.setMision1Informer());
        GameObject.Find("Mira").guiTexture.enabled = false;
        StartCoroutine("eliminarInformador");
    }

    private IEnumerator eliminarInformador() {
        yield return new WaitForSeconds(2);
        Destroy(GameObject.Find("MisionInformer(Clone)").gameObject);
        // With the katana the crosshair stays hidden.
        if (!PlayerData.getSelectedWeapon().Equals("KATANA")) {
            GameObject.Find("Mira").guiTexture.enabled = true;
        }
    }

    private void noMoreBullets() {
        // Running dry starts the failure chain only when no chargers are left: 3 s, then the
        // no-bullets message, then 2 s more, then mostrarMisionFallida.
        if (chargers == 0) {
            StartCoroutine("mostrarMensajeNoBullets");
        }
    }

    private IEnumerator mostrarMensajeNoBullets() {
        yield return new WaitForSeconds(3);
        // A death in the meantime has already shown the failure.
        if (fallida) yield break;
        Instantiate(informador);
        GameObject.Find("MisionInformer(Clone)/Text").SendMessage("setMessage", InformationMessage.setNoBulletsInformer());
        GameObject.Find("Mira").guiTexture.enabled = false;
        StartCoroutine("mostrarFallida");
    }

    private IEnumerator mostrarFallida() {
        yield return new WaitForSeconds(2);
        Destroy(GameObject.Find("MisionInformer(Clone)").gameObject);
        StartCoroutine("mostrarMisionFallida");
    }

    private string misionCumplidaText() {
        string message = string.Empty;
        // A language with no case returns an empty string.
        switch (PlayerData.getLanguage()) {
            case Variables.english: message = "FULFILLED MISION"; break;
            case Variables.spanish: message = "MISIÓN CUMPLIDA"; break;
            case Variables.italian: message = "MISSIONE COMPIUTA"; break;    
        }
        return message;
    }

    private string misionFallidaText() {
        string message = string.Empty;
        switch (PlayerData.getLanguage()) {
            case Variables.english: message = "FAILED MISION"; break;
            case Variables.spanish: message = "MISIÓN FALLIDA"; break;
            case Variables.italian: message = "MISSIONE GUASTATA"; break;
        }
        return message;
    }


    public void newZombieDied() {
        zombiesKilled++;
    }

    public void notificateHeadShot() {
        // Counts a headshot only when more than a second has passed since the last counted one. A
        // headshot at 10.0 counts, one at 10.5 is ignored (difference -0.5), and one at 11.2
        // counts (difference -1.2).
        if ((lastHeadShot - Time.time) < -1) {
            lastHeadShot = Time.time;
            headShots++;
        }
    }

    public void muerteJugador() {
        // Player death goes straight to the failure screen, and fallida keeps that screen from
        // showing twice.
        StartCoroutine("mostrarMisionFallida");
    }

    public void cargadorEncontrado() {
        // Each picked-up Charger sends this message; the resulting count is what noMoreBullets
        // tests against 0.
        chargers--;
    }
}
