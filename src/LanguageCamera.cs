/*
 * Shows the language picker: three flag bodies are released to fall one after another. A tap on
 * any collider saves the chosen language through PlayerData and loads MainMenu, and Escape quits
 * the application.
 */
using UnityEngine;
using AssemblyCSharp;

public class LanguageCamera : MonoBehaviour {

    /* ATRIBUTOS */
    private GameObject spanish;
    private GameObject english;
    private GameObject italian;

    private bool arriveSpanish;
    private bool arriveEnglish;
    private bool arriveItalian;
    private bool thrownSpanish;

	// Use this for initialization
	void Start ()
    {
        FullResolution.apply(camera);
        getObjectReferences();
        setActiveLanguages();
	}
	
	// Update is called once per frame
	void Update ()
    {
        throwFlags();
        touchListeners();

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}

    // Obtiene las distintas referencias a los botones de la aplicacion
    private void getObjectReferences()
    {
        spanish = GameObject.Find("Spanish");
        english = GameObject.Find("English");
        italian = GameObject.Find("Italian");
    }

    /*
     * Va lanzando las banderas de forma alternativa
     */
    private void throwFlags()
    {
        // The checks run in reverse of the drop order, so Spanish falls on the first frame,
        // English on the next and Italian on the one after.
        if(arriveEnglish && !arriveItalian)
        {
            italian.GetComponent<Rigidbody>().isKinematic = false;
            // Turning off isKinematic hands the flag to physics before the downward impulse of
            // 500.
            italian.GetComponent<Rigidbody>().AddForce(new Vector3(0, -500, 0), ForceMode.Impulse);
            arriveItalian = true;
        }

        if(arriveSpanish && !arriveEnglish)
        {
            english.GetComponent<Rigidbody>().isKinematic = false;
            english.GetComponent<Rigidbody>().AddForce(new Vector3(0, -500, 0), ForceMode.Impulse);
            arriveEnglish = true;
        }

        if(!thrownSpanish)
        {
            thrownSpanish = true;
            spanish.GetComponent<Rigidbody>().isKinematic = false;
            spanish.GetComponent<Rigidbody>().AddForce(new Vector3(0, -500, 0), ForceMode.Impulse);
            // Arrival is marked as soon as the flag is thrown; it does not wait for the flag to
            // land.
            arriveSpanish = true;
        }
    }

    // Manejador de toques
    private void touchListeners()
    {
        // TOUCH
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();

            if (Physics.Raycast(ray, out hit, 1000))
            {
                // Any hit shrinks to 0.7 and leads to MainMenu; a collider other than the three
                // flags leaves the saved language unchanged.
                hit.collider.GetComponent<Transform>().localScale = new Vector3(0.7f, 0.7f, 1);

                if (hit.collider.name.Equals("Spanish"))
                {
                    PlayerData.setLanguage(Variables.spanish);
                }
                else if (hit.collider.name.Equals("English"))
                {
                    PlayerData.setLanguage(Variables.english);
                }
                else if (hit.collider.name.Equals("Italian"))
                {
                    PlayerData.setLanguage(Variables.italian);
                }
                Application.LoadLevel("MainMenu");
            }
        }
    }

    // Setea las banderas activar
    private void setActiveLanguages()
    {
        // Each flag is switched to frame 1 of its own animation.
        spanish.GetComponent<exSpriteAnimation>().SetFrame("Spanish", 1);
        english.GetComponent<exSpriteAnimation>().SetFrame("English", 1);
        italian.GetComponent<exSpriteAnimation>().SetFrame("Italian", 1);
    }
}
