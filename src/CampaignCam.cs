/*
 * Runs the campaign mission-select screen. Start takes the mission and star count that another
 * scene left in the static MISION_TO_UNLOCK and STARS fields, then resets them. It marks missions
 * 1 to 40 as locked or unlocked from PlayerData, translates the labels, scrolls the list to the
 * current mission and, when the new star count beats the saved one, arms a star animation. Each
 * frame Update drags the mission list vertically, turns quick taps into scene changes or a
 * purchase, and moves the stars one after another; when the last star lands, the next mission is
 * revealed and the stars are saved. The ambient track's playback time passes between scenes
 * through static ambientTime fields.
 */
using UnityEngine;
using AssemblyCSharp;

public class CampaignCam : MonoBehaviour
{
    // Estado anterior del background
    public static float ambientTime;
    // Variables de control de calibracion de las misiones
    private float LIMIT_MISIONS_DOWN = 783.7774f;
    /// <summary>
    /// True from a press until its release; misionsMovement scrolls the list only while this is
    /// set.
    /// </summary>
    private bool touching;
    private bool star1Arrive;
    private bool star2Arrive;
    private bool star3Arrive;
    /// <summary>
    /// Makes intelligentPosition run only once from putStars.
    /// </summary>
    private bool put;
    /// <summary>
    /// Set when getMisionsInfo meets its first locked mission, so later locked missions do not
    /// overwrite actualMision.
    /// </summary>
    private bool firstLocked;

    // Variable de control del scroll de misiones conseguidas
    public static int MISION_TO_UNLOCK = -1;
    public static int STARS = -1;
    /// <summary>
    /// Mission whose stars are animated; the mission after it is the one unlockMision reveals. When
    /// no mission is handed in, it becomes the number just before the first locked mission.
    /// </summary>
    private int actualMision = -1;
    /// <summary>
    /// Mouse y of the previous frame; the drag moves the list by the change from this value each
    /// frame.
    /// </summary>
    private float beginPosition;
    private float endPosition;
    /// <summary>
    /// Time.time of the last press that hit a collider; a release counts as a tap only within 0.3
    /// seconds of it.
    /// </summary>
    private float time;
    /// <summary>
    /// Lower bound for the container's y while dragging; nothing in this class assigns it, so it
    /// stays at 0.
    /// </summary>
    private float LIMIT_MISIONS_UP;

    // Variables del movimiento de las misiones
    private GameObject[] misionesObjects = new GameObject[30];
    /// <summary>
    /// Parent of all mission buttons; scrolling moves only this transform.
    /// </summary>
    private Transform misionsTransform;

    private Transform star1;
    private Transform star2;
    private Transform star3;
    private exSpriteAnimation backButton;

    /// <summary>
    /// Mission number under the press; the release must land on the same mission to open it.
    /// </summary>
    private int touchedMision;
    /// <summary>
    /// Star count to award, taken from STARS.
    /// </summary>
    private int starsToSet;

    // Posiciones de las estrellas
    private Vector3 posStar1;
    private Vector3 posStar2;
    private Vector3 posStar3;

    // Sonidos de la mision
    private AudioSource starFalling1;
    private AudioSource starExplosion1;
    private AudioSource starFalling2;
    private AudioSource starExplosion2;
    private AudioSource starFalling3;
    private AudioSource starExplosion3;
    /// <summary>
    /// putStars sets at most one of these, matching the star count, and it selects which simulation
    /// starsManagment runs.
    /// </summary>
    private bool simu1Star;
    private bool simu2Star;
    private bool simu3Star;

    /// <summary>
    /// Taken in order from the first four AudioSource components on this object.
    /// </summary>
    private AudioSource sAmbient;
    private AudioSource sChapa;
    private AudioSource sMadera;
    private AudioSource sStar;

    /// <summary>
    /// One-shot flags: each star's sound plays on the first frame that star may move, then its flag
    /// is cleared.
    /// </summary>
    private bool playStar1;
    private bool playStar2;
    private bool playStar3;

    // Estado de compras
    private GameObject pack30Misions;
    private bool compraRealizada;
    private float contadorCompra;

	// Use this for initialization
	void Start ()
    {
        Estats.life = 10;
        FullResolution.apply(camera);
        // Order matters: getObjectReferences sets actualMision from the handoff before
        // getMisionsInfo may fill it from the first locked mission. putStars needs that final
        // value to position the list and choose the animation.
        getObjectReferences();
        getMisionsInfo();
        translateElements();
        putStars();
        Plugins.Admob.AdmobPlugin.DestroyBanner();
        // Names start at Mision11, so index 0 holds Mision11 and index 29 holds Mision40.
        for(int i = 0; i < 30; i++)
        {
            misionesObjects[i] = GameObject.Find("Mision" + (i + 11));
        }

        showInterstitial();
        compraRealizada = true;
        // The pack button is hidden right after translateElements picked its sprite frame.
        pack30Misions.SetActive(false);

        // Scales the lower drag limit with screen height against a 320-pixel reference; on a
        // 480-pixel screen it becomes 4731.189.
        LIMIT_MISIONS_DOWN = 3154.126f * (Screen.height / 320f);
	}

	// Update is called once per frame
	void Update ()
    {
        // Scrolling runs before tap handling in the same frame, so one press both starts a drag
        // and records the tap start.
        misionsMovement();
        touchListeners();
        starsManagment();
        
        // Unlike the back button, Escape leaves MainMenuCam.ambientTime unchanged.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
	}

    /*
     * Muestra un anuncio de cuadro completo
     */
    private void showInterstitial()
    {
        // When no ad is ready, this only asks for one to load; nothing is shown during this visit.
        if (Plugins.Admob.AdmobPlugin.IsInterstitialReady())
        {
            Plugins.Admob.AdmobPlugin.DisplayInterstitial();
        }
        else
        {
            Plugins.Admob.AdmobPlugin.LoadInterstitial();
        }
    }

    // Traduce los botones al idioma adecuado
    private void translateElements()
    {
        // Languages other than the three below keep the texts and sprite already in the scene.
        int currentLang = PlayerData.getLanguage();
        
        // English
        if (currentLang == Variables.english)
        {
            GameObject.Find("BackText").GetComponent<TextMesh>().text = "Back";
            GameObject.Find("Titulo").GetComponent<TextMesh>().text = "Campaign Mode";
            GameObject.Find("Pack").GetComponent<exSpriteAnimation>().SetDefaultSprite();
        }
        // Castellano
        else if (currentLang == Variables.spanish)
        {
            GameObject.Find("BackText").GetComponent<TextMesh>().text = "Atrás";
            GameObject.Find("Titulo").GetComponent<TextMesh>().text = "Modo Campaña";
            GameObject.Find("Pack").GetComponent<exSpriteAnimation>().SetFrame("PackMisiones", 1);
        }
        // Italiano
        else if (currentLang == Variables.italian)
        {
            GameObject.Find("BackText").GetComponent<TextMesh>().text = "Restore";
            GameObject.Find("Titulo").GetComponent<TextMesh>().text = "Campagne Mode";
            GameObject.Find("Pack").GetComponent<exSpriteAnimation>().SetFrame("PackMisiones", 2);
        }
    }

    // Obtiene las referencias a los componentes necesarios
    private void getObjectReferences()
    {
        // Needs at least four AudioSource components, in the order ambient, chapa, madera, star;
        // with fewer, the indexing throws.
        AudioSource[] audios = GetComponents<AudioSource>();
        sAmbient = audios[0];
        sChapa = audios[1];
        sMadera = audios[2];
        sStar = audios[3];

        // Setting sounds
        SoundFactory.manageSoundVolume(sAmbient, "ambient");
        SoundFactory.manageSoundVolume(sChapa, "effect");
        SoundFactory.manageSoundVolume(sMadera, "effect");
        SoundFactory.manageSoundVolume(sStar, "effect");
        
        // Position ambiental music
        sAmbient.time = ambientTime;

        // Obtenemos la mision a desbloquear/actualizar
        actualMision = MISION_TO_UNLOCK;
        starsToSet = STARS;
        // Cleared so the handed-in values are used only once.
        MISION_TO_UNLOCK = STARS = -1;

        misionsTransform = GameObject.Find("MisionContainer").GetComponent<Transform>();
        backButton = GameObject.Find("Back").GetComponent<exSpriteAnimation>();

        star1 = GameObject.Find("Star1").GetComponent<Transform>();
        star2 = GameObject.Find("Star2").GetComponent<Transform>();
        star3 = GameObject.Find("Star3").GetComponent<Transform>();

        // Fixed reference coordinates multiplied by the FullResolution scale factors; z is -1 for
        // all three.
        posStar1 = new Vector3(-206.2356f * FullResolution.scaleFactorX, 82.00288f * FullResolution.scaleFactorY, -1);
        posStar2 = new Vector3(-205.685f * FullResolution.scaleFactorX, 53.91489f * FullResolution.scaleFactorY, -1);
        posStar3 = new Vector3(-206.0009f * FullResolution.scaleFactorX, 25.38871f * FullResolution.scaleFactorY, -1);

        pack30Misions = GameObject.Find("Pack");
    }

    // Obtiene la informacion sobre las misines (bloqueadas / desbloqueadas) en el juego
    private void getMisionsInfo()
    {
        // PlayerData returns -1 for a locked mission and the earned star count otherwise.
        for (int i = 1; i < 41; i++)
        {
            int starsMision = PlayerData.getMisionStars(i);

            if (starsMision == -1)
            {
                setLockedMision(i);
            }
            else
            {
                setUnlockedMision(i, starsMision);
            }
        }
    }

    // Realiza la configuracion de una mision bloqueada
    private void setLockedMision(int number)
    {
        // Used only when no mission was handed in. If missions 1 to 4 are unlocked and 5 is
        // locked, actualMision becomes 4, so its stars land on mission 4 and mission 5 is the one
        // to unlock.
        if (actualMision == -1 && !firstLocked)
        {
            actualMision = number - 1;
            firstLocked = true;
        }

        // Frame 0 is the locked sprite. The number is written but hidden, and the title gets the
        // translated locked word that touchListeners checks to refuse taps.
        GameObject.Find("Mision" + number).GetComponent<exSpriteAnimation>().SetFrame("MisionContainer", 0);
        GameObject.Find("Mision" + number + "/numero").GetComponent<TextMesh>().text = number.ToString();
        GameObject.Find("Mision" + number + "/numero").renderer.enabled = false;
        GameObject.Find("Mision" + number + "/titulo").GetComponent<TextMesh>().text = translateBlocked();
    }

    // Traduce Blocked
    private string translateBlocked()
    {
        int language = PlayerData.getLanguage();

        switch (language)
        {
            case Variables.english:
                return "Blocked";

            case Variables.spanish:
                return "Bloqueada";

            case Variables.italian:
                return "Bloccato";

            default:
                return string.Empty;
        }
    }

    // Realiza la configuracion de una mision desbloqueada
    private void setUnlockedMision(int number, int stars)
    {
        // The sprite frame is stars + 1, so 0 stars uses frame 1 and 3 stars uses frame 4; frame 0
        // stays for locked missions.
        GameObject.Find("Mision" + number).GetComponent<exSpriteAnimation>().SetFrame("MisionContainer", stars + 1);
        GameObject.Find("Mision" + number + "/numero").GetComponent<TextMesh>().text = number.ToString();
        GameObject.Find("Mision" + number + "/titulo").GetComponent<TextMesh>().text = MisionContent.getTitle(PlayerData.getLanguage(), number);
    }

    // Manejador de movimiento de misiones
    private void misionsMovement()
    {
        if (Input.GetMouseButtonDown(0))
        {
            touching = true;
            beginPosition = Input.mousePosition.y;
        }

        if (touching)
        {
            endPosition = Input.mousePosition.y;
            // The delta is taken against the previous frame's y, and then the baseline moves
            // forward, so the list follows the finger frame by frame.
            float displacement = endPosition - beginPosition;
            beginPosition = endPosition;

            bool move = false;

            // A frame's step is dropped entirely, not clamped, if it would cross a limit. At y 10
            // with a limit of 0, a step of -15 is refused, so the list may stop short of the
            // bound.
            if (displacement < 0)
            {
                if (displacement + misionsTransform.position.y >= LIMIT_MISIONS_UP)
                {
                    move = true;
                }
            }
            else if (displacement + misionsTransform.position.y <= LIMIT_MISIONS_DOWN)
            {
                move = true;
            }

            if (move)
            {
                misionsTransform.position = new Vector3(misionsTransform.position.x, misionsTransform.position.y + displacement,
                                                misionsTransform.position.z);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            touching = false;
        }
    }

    /*
     * Manejador de toques
     */
    private void touchListeners()
    {
        // Any press that hits a collider restarts the tap timer, even one that is not on a
        // mission.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();
           
            if (Physics.Raycast(ray, out hit, 1000))
            {
                time = Time.time;
                
                if (hit.collider.name.Contains("Mision"))
                {
                    // Drops the six-letter prefix, so "Mision12" gives 12.
                    touchedMision = int.Parse(hit.collider.name.Substring(6));
                }
            }
        }
        // A second raycast on release decides what was tapped.
        if (Input.GetMouseButtonUp(0))
        {
            
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();

            // Raycast
            if (Physics.Raycast(ray, out hit, 1000))
            {
                Transform place = hit.transform;
                float timer = Time.time;

                // Mision
                if (hit.collider.name.Contains("Mision") && timer - time < 0.3f)
                {
                    // Press and release must be on the same mission, and its title must not be one
                    // of the three locked words set by setLockedMision.
                    if (touchedMision == int.Parse(hit.collider.name.Substring(6)) &&
                        !GameObject.Find(hit.collider.name + "/titulo").GetComponent<TextMesh>().text.Equals("Blocked") &&
                        !GameObject.Find(hit.collider.name + "/titulo").GetComponent<TextMesh>().text.Equals("Bloccato") &&
                        !GameObject.Find(hit.collider.name + "/titulo").GetComponent<TextMesh>().text.Equals("Bloqueada"))
                    {
                        sChapa.Play();
                        place.localScale = new Vector3(0.98f, 0.98f, 1);

                        // The mission number and music time go to the next scenes through their
                        // static fields before the scene switch.
                        StoryCamera.MISION_TO_SHOW = touchedMision;
                        SeleccionArma.ambientTime = sAmbient.time;

                        Application.LoadLevel("SeleccionArma");
                    }
                }

                // Boton de atras
                else if (hit.collider.name.Contains("Back") && timer - time < 0.3f)
                {
                    sMadera.Play();
                    backButton.SetFrame("BackButton", 1);
                    
                    MainMenuCam.ambientTime = sAmbient.time;
                    Application.LoadLevel("MainMenu");
                }

                // Boton de pack de misiones
                else if (hit.collider.name.Equals("Pack") && timer - time < 0.3f)
                {
                    sChapa.Play();
                    place.localScale = new Vector3(0.98f, 0.98f, 1);

                    // Requests the first entry of AndroidPurchases.PurchasableItems after the 0.98
                    // press-feedback scale.
                    AndroidPurchases.PurchaseItem(AndroidPurchases.PurchasableItems[0]);
                }
            }
        }
    }

    /*
     * Posiciona el scroll en la mision actual para seleccionar misiones disponibles
     * de forma rapida
     */
    private void intelligentPosition()
    {
        // Sets the container's y to 150 scaled units per mission before actualMision; with
        // actualMision 5 and scaleFactorY 1, y is 600.
        misionsTransform.position = new Vector3(misionsTransform.position.x,
                                                FullResolution.scaleFactorY * 150 * (actualMision - 1), misionsTransform.position.z);
    }

    /*
     * Recoloca las estrellas a su posicion primigenia
     */
    private void setStar1()
    {
        // The sound plays once, on the first frame this star is handled.
        if (playStar1)
        {
            sStar.Play();
            playStar1 = false;
        }

        // Shrinks by 0.025 per frame until the scale is at most 0.18; starting from 1.0, this
        // takes 33 frames and ends at 0.175.
        if (star1.localScale.x > 0.18f)
        {
            star1.localScale = new Vector3(star1.localScale.x - 0.025f, star1.localScale.y - 0.025f, star1.localScale.z);
        }

        // Steps by (10, -2.7) scaled while the star is left of and above its spot. Once either
        // test fails, it snaps there and becomes a child of the current mission so it scrolls with
        // the list.
        if(!star1Arrive)
        {
            if (star1.position.x < posStar1.x && star1.position.y > posStar1.y)
            {
                star1.Translate(10*FullResolution.scaleFactorX, -2.7f*FullResolution.scaleFactorY, 0);
            }
            else
            {
                star1Arrive = true;
                star1.position = posStar1;
                star1.parent = GameObject.Find("Mision" + actualMision).GetComponent<Transform>();
            }
        }
    }

    // Recoloca las estrellas a su posicion primigenia
    private void setStar2()
    {
        // Everything here waits for star 1 to land, which spaces out the sounds and the flights.
        if (playStar2 && star1Arrive)
        {
            sStar.Play();
            playStar2 = false;
        }

        if (star2.localScale.x > 0.18f && star1Arrive)
        {
            star2.localScale = new Vector3(star2.localScale.x - 0.025f, star2.localScale.y - 0.025f, star2.localScale.z);
        }

        if(!star2Arrive && star1Arrive)
        {
            // Moves only sideways, so it keeps going while the star starts above its spot and is
            // still to its left.
            if(star2.position.x < posStar2.x && star2.position.y > posStar2.y)
            {
                star2.Translate(10*FullResolution.scaleFactorX, 0*FullResolution.scaleFactorY, 0);
            }
            else
            {
                star2Arrive = true;
                star2.position = posStar2;
                star2.parent = GameObject.Find("Mision" + actualMision).GetComponent<Transform>();
            }
        }
    }

    // Recoloca las estrellas a su posicion primigenia
    private void setStar3()
    {
        // Waits for star 2 to land before sound, shrink or movement.
        if (playStar3 && star2Arrive)
        {
            sStar.Play();
            playStar3 = false;
        }

        if (star3.localScale.x > 0.18f && star2Arrive)
        {
            star3.localScale = new Vector3(star3.localScale.x - 0.025f, star3.localScale.y - 0.025f, star3.localScale.z);
        }

        if(!star3Arrive && star2Arrive)
        {
            // Unlike the others, this star rises: it steps right and up while it is left of and
            // below its spot.
            if (star3.position.x < posStar3.x && star3.position.y < posStar3.y)
            {
                star3.Translate(10*FullResolution.scaleFactorX, 2.5f*FullResolution.scaleFactorY, 0);
            }
            else
            {
                star3.position = posStar3;
                star3.parent = GameObject.Find("Mision" + actualMision).GetComponent<Transform>();
                star3Arrive = true;
            }
        }
    }

    /// <summary>
    /// starsManagment stops calling this once star 1 has arrived, so unlockMision runs only on the
    /// frame it lands.
    /// </summary>
    private void simulate1Star()
    {
        setStar1();
        
        if (star1Arrive)
        {
            unlockMision();
        }
    }

    /// <summary>
    /// Called until star 2 arrives; unlockMision runs on that frame, since star 1 has already
    /// landed.
    /// </summary>
    private void simulate2Stars()
    {
        setStar1();
        setStar2();

        if (star1Arrive && star2Arrive)
        {
            unlockMision();
        }
    }

    /// <summary>
    /// Called until star 3 arrives; unlockMision runs on the frame star 3 lands.
    /// </summary>
    private void simulate3Stars()
    {
        setStar1();
        setStar2();
        setStar3();

        if (star1Arrive && star2Arrive && star3Arrive)
        {
            unlockMision();
        }
    }

    private void unlockMision()
    {
        // Checks the mission after actualMision; if it is still locked, it gets the unlocked
        // zero-star sprite, a visible number and its real title.
        int missionStars = PlayerData.getMisionStars(actualMision + 1);
        Debug.Log("Stars: " + missionStars + " Mision: " + (actualMision + 1));
        if (missionStars == -1)
        {
            string misionName = "Mision" + (actualMision + 1);
            GameObject.Find(misionName).GetComponent<exSpriteAnimation>().SetFrame("MisionContainer", 1);
            GameObject.Find(misionName + "/numero").renderer.enabled = true;
            GameObject.Find(misionName + "/titulo").GetComponent<TextMesh>().text = MisionContent.getTitle(PlayerData.getLanguage(), actualMision + 1);
        }

        PlayerData.setStarsMision(actualMision, starsToSet);
    }

    /*
     * Pone el numero de estrellas que se ha conseguido en la ultima pantalla
     */
    private void putStars()
    {
        // Nothing is animated when actualMision stayed -1, which happens only if no mission was
        // handed in and none is locked.
        if (actualMision != -1)
        {
            if (!put)
            {
                intelligentPosition();
                put = true;
            }

            // Plays only an improvement: a saved 1 and a new 3 give the three-star animation,
            // while a saved 3 and a new 2 give none. Counts other than 1 to 3 match no case.
            if (starsToSet > PlayerData.getMisionStars(actualMision))
            {
                switch (starsToSet)
                {
                    case 1:
                        playStar1 = true;
                        simu1Star = true;

                        break;

                    case 2:
                        playStar1 = true;
                        playStar2 = true;
                        simu2Star = true;

                        break;

                    case 3:
                        playStar1 = true;
                        playStar2 = true;
                        playStar3 = true;
                        simu3Star = true;

                        break;
                }
            }
        }
    }

    /*
     * Se reservara un tiempo entre estrellas para poder escuchar una por una cada
     * instancia en la que aparezca una nueva estrella
     */
    private void starsManagment()
    {
        // Each branch runs only until its own last star arrives, so the simulation stops itself.
        if (simu1Star && !star1Arrive)
        {
            simulate1Star();
        }

        if (simu2Star && !star2Arrive)
        {
            simulate2Stars();
        }

        if (simu3Star && !star3Arrive)
        {
            simulate3Stars();
        }
    }
}
