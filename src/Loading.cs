/*
 * Shows a loading screen that picks the next scene from the static code, fades the ambient track
 * and fills in a random translated tip and the translated "Loading" label. Once the scene is
 * chosen, a coroutine loads it after a fixed delay. ambientTime and code are public statics read
 * during Start. getObjectReferences must run before switchLevel, because its muting check reads
 * code before switchLevel resets it to -1. Starting loadLevel sets the flag that makes Update
 * lower the volume every frame until the scene changes.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class Loading : MonoBehaviour {

	public static float ambientTime;
	/// <summary>
	/// -1 selects the survival scene; any other value is a mission number appended to "Mision".
	/// </summary>
	public static int code = -1;
	private static string levelName;
	private static float delay;
	
	private AudioSource sAmbient;
	
	
	private bool bajarVolumen;

	//activa la resolucion completa
	void Start () 
	{
		FullResolution.apply(camera);

		getObjectReferences();

		switchLevel();

		translateElements();

		//Comprobacion del google play store
		AndroidPurchases.Load();

		
		// Needs a GameObject named "Tips" with a TextMesh in the scene, otherwise Find returns
		// null and this line throws.
		GameObject.Find("Tips").GetComponent<TextMesh>().text = returnTip();

		//carga el interstitial
		Plugins.Admob.AdmobPlugin.DestroyBanner ();
		// Requests an interstitial here so the main menu can display it if it is ready when that
		// scene starts.
		Plugins.Admob.AdmobPlugin.LoadInterstitial ();
	}
	
	// Update is called once per frame
	void Update () 
	{	
		reducirVolumenAmbiente();
	}

	string returnTip()
	{
		// For a language outside the three cases below, the tip stays empty.
		string resultado=string.Empty;
		// The int overload excludes the upper bound, so indice is 0 to 4, one value per tip below.
		int indice = UnityEngine.Random.Range(0,5);

		if(indice==0)
		{
			switch(PlayerData.getLanguage())
			{
				case Variables.english:
					resultado = "Try to shoot the zombies in the head. They will suffer more damage.";
					break;
				case Variables.spanish:
					resultado = "Intenta disparar a los zombies en la cabeza. Sufrirán más daño.";
					break;
				case Variables.italian:
					resultado = "Prova a sparare gli zombie nella testa. Soffrono più danni.";
					break;
			}
		}else if(indice==1)
		{
			switch(PlayerData.getLanguage())
			{
				case Variables.english:
					resultado = "Try to save bullets shooting accurately.";
					break;
				case Variables.spanish:
					resultado = "Procura ahorrar balas disparando con precisión.";
					break;
				case Variables.italian:
					resultado = "Provate a risparmiare proiettili tiro preciso.";
					break;
			}
				
		}else if(indice==2)
		{
			switch(PlayerData.getLanguage())
			{
				case Variables.english:
					resultado = "Try to destroy the barrels. Burn the zombies around.";
					break;
				case Variables.spanish:
					resultado = "Intenta destruir los barriles. Quemarás a los zombies de alrededor.";
					break;
				case Variables.italian:
					resultado = "Cercate di distruggere i barili. Bruciare gli zombie in giro.";
					break;
			}
		}
		else if(indice==3)
		{
			switch(PlayerData.getLanguage())
			{
				case Variables.english:
					resultado = "Not too close to the zombies that are running.";
					break;
				case Variables.spanish:
					resultado = "No te acerques mucho a los zombies que están corriendo.";
					break;
				case Variables.italian:
					resultado = "Non troppo vicino alle zombie che sono in esecuzione.";
					break;
				
			}
		}
		else if(indice==4)
		{
			switch(PlayerData.getLanguage())
			{
				case Variables.english:
					resultado = "Collect all the chargers you find.";
					break;
				case Variables.spanish:
					resultado = "Recoje todos los cargadores que encuentres.";
					break;
				case Variables.italian:
					resultado = "Raccogliere tutti i caricatori che trovate.";
					break;
			}
		}

		return resultado;
	}

	void switchLevel()
	{
		//si el codigo es -1 significa que es input del main meenu
		//si el codigo es distinto de -1 significa que es del end game
		switch(code){
			case -1:
				levelName="SurvivalMision";
				delay=3;
				StartCoroutine("loadLevel");
				break;
			default:
				// For example, code 3 loads "Mision3". code is reset so the next entry to this
				// scene defaults to survival unless it is set again.
				levelName="Mision"+code;
				delay=3;
				code=-1;
				StartCoroutine("loadLevel");
				break;
		}
	}
					  
	//obtiene las referencias de los objetos del GameObject
	void getObjectReferences()
	{
		AudioSource[] sources = GetComponents<AudioSource>();
		
		// Uses the first AudioSource on this object as the ambient track, so the object needs at
		// least one.
		sAmbient = sources[0];
		
		SoundFactory.manageSoundVolume(sAmbient, "ambient");
		
		// Resumes the track from the position held in ambientTime.
		sAmbient.time = ambientTime;

		//si es distinto de -1 significa que el score viene del end game
		//si es igual a -1 significa que el score viene del main menu
		if(code!=-1){
			sAmbient.mute=true;
		}
	}

	IEnumerator loadLevel()
	{
		bajarVolumen = true;
		// Volume drops while waiting: at 0.01 per frame and 60 frames a second, a volume of 1
		// reaches 0 in about 1.7 seconds, inside the 3-second delay.
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(levelName);
	}

	void reducirVolumenAmbiente()
	{
		if(bajarVolumen)
		{
			// The step is per frame, so the fade speed depends on the frame rate.
			sAmbient.volume -= 0.01f;
		}
	}

	void translateElements()
	{
		switch(PlayerData.getLanguage()){
			case Variables.english:
				GameObject.Find("LoadingText").GetComponent<TextMesh>().text="Loading";
				break;
			case Variables.spanish:
				GameObject.Find("LoadingText").GetComponent<TextMesh>().text="Cargando";
				break;
			case Variables.italian:
				GameObject.Find("LoadingText").GetComponent<TextMesh>().text="Caricamento";
				break;
		}
	}
}
