using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Mission countdown. It plays tick sounds and spawns an explosion on the Player as time runs out.
/// </summary>
public class CountDown : MonoBehaviour {

    public float timeToPass = 250.0f;

	private  float time = 0.0f;
	private bool final=false;

    // Permite comprobar cuanto tiempo le queda a la misión antes de llegar a 0
    // Necesario para poder mostrar el powerUp de la cuenta de los 5 segundos.
    public static float restante=0;

	public GameObject explosion;

	private bool changedAudio = false;
	private bool entrada = false;

	private bool getTimePause = false;

	private AudioSource countLitle;
	private AudioSource countLarge;

	private float pauseTime = 0;

	// Use this for initialization
	void Start () {
        // restante is static so that other scripts can read the remaining time.
        restante = timeToPass;
		adaptarTexto ();
		getAudios ();
		time = Time.time; //Con esto decimos que estamos partiendo desde el tiempo actual, para este reloj. da lo mismo
        //que pongamos más arriba el tiempo anterior.

        //Primer valor del tiempo
        guiText.text=timeToPass.ToString("F2"); //Con esta linea, la primera vez que arrancamos el juego
        //el valor del tiempo es el inicial.
	}

	void getAudios() {
		AudioSource[] audios = GameObject.Find ("Main Camera").GetComponents<AudioSource> ();
		// Indices 3 and 4 of the camera's AudioSources are the short and long countdown sounds.
		countLitle = audios [3];
		countLarge = audios [4];
		SoundFactory.manageSoundVolume (countLitle, "effect");
		SoundFactory.manageSoundVolume (countLarge, "effect");
	}
	

	void adaptarTexto() {
		guiText.pixelOffset = new Vector2 (guiText.pixelOffset.x * (Screen.width / 1024.0f) +13 , 
		                                   guiText.pixelOffset.y * (Screen.height / 572.0f) + Screen.height - 103 * (Screen.height / 572.0f) -5);

		// The font scales by the average of the 1024 and 572 design ratios.
		guiText.fontSize = (int) (((Screen.width / 1024.0f + Screen.height / 572.0f) / 2.0f) * guiText.fontSize);
	}

	// Update is called once per frame
	
	void Update () {
        if (!PauseMode.enabled) {
			// A pause was recorded, so the tick sound paused during it resumes, unless the
			// explosion already stopped it or the timer has ended.
			if (getTimePause && !entrada && !final) {
				if (!changedAudio) {
					countLitle.Play();
				} else {
					countLarge.Play();
				}
			}
			contador ();
			// Below 40 seconds, the sound switches once from the short tick to the long one.
			if ((restante < 40) && !changedAudio) {
				Debug.Log("Entrada a cambiar audio");
				changedAudio = true;
				countLitle.Stop();
				countLarge.Play();
			}

			// The entrada flag makes sure only one explosion is spawned, about 1.5 s before zero,
			// and it is parented to the Player.
			if (changedAudio && restante < 1.5 && !entrada) {
				entrada = true;
				GameObject obj = Instantiate(explosion, getExplosionPosition(), Quaternion.identity) as GameObject;
				obj.transform.parent = GameObject.Find("Player").transform;
				countLarge.Stop();
			}
		 } else {
			if (!getTimePause) {
				pauseTime = Time.time;
				getTimePause = true;
			}
			countLarge.Pause(); countLitle.Pause();
		}
	}

	Vector3 getExplosionPosition() {
		Vector3 pos = GameObject.Find ("Player").transform.position;

		Vector3 newPos = new Vector3 (pos.x, pos.y, pos.z+2);
		return newPos;
	}

	void contador() {
		if (!final) {
			float tiempoPasado=0;
			if (getTimePause) {
				// The start time is pushed forward by the paused time, so the pause does not
				// count.
				time = time + (Time.time - pauseTime);
				tiempoPasado = Time.time - time;
				getTimePause = false;
				pauseTime = 0;
            } else {
				tiempoPasado = Time.time - time;
            }

            // The remaining time is kept in restante; the text only shows it, rounded to "F2".
            float tiempoRestante = restante - tiempoPasado;
            time = Time.time;

            // When the time goes below zero, the final flag stops updates and the controller is
            // told once.
            if (tiempoRestante < 0) {
                final = true;
                guiText.text = "0:00";

                //Comunica al controlador que el tiempo se cumplió y la mision ha fallado.
                GameObject.Find("Controlador").SendMessage("tiempoCumplido");
            } else {
                restante = tiempoRestante;
                guiText.text = tiempoRestante.ToString("F2");
            }
		}
	}		
}
