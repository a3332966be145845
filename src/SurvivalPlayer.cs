/*
 * Tells the two zombie spawners whether the camera is facing their tunnel. Each unpaused frame, a
 * ray from the screen centre is cast up to 100 units. A hit tagged tunel_izquierda marks the left
 * spawner as looked at and the right as not, tunel_derecha does the reverse, and any other hit or
 * a miss clears both.
 */
using UnityEngine;
using AssemblyCSharp;

public class SurvivalPlayer : MonoBehaviour
{
    private GameObject instanciadorDerecha;
    private GameObject instanciadorIzquierda;

	void Start ()
    {
	    // Both spawners are found by name once; the messages below need these objects to be in the
	    // scene.
	    instanciadorDerecha = GameObject.Find("Instanciador_Derecha");
        instanciadorIzquierda = GameObject.Find("Instanciador_Izquierda");
	}
	
	void Update ()
    {
        if (!PauseMode.enabled)
        {
            RaycastHit hit;
            // Integer halves of the screen size give the centre pixel.
            Ray ray = Camera.main.ScreenPointToRay(new Vector3((Screen.width / 2), (Screen.height / 2), 0));

            if (Physics.Raycast(ray, out hit, 100))
            {
                // Mira a la izquierda
                if (hit.collider.tag.Equals("tunel_izquierda"))
                {
                    instanciadorIzquierda.SendMessage("looking");
                    instanciadorDerecha.SendMessage("notLooking");
                }
                // Mira a la derecha
                else if(hit.collider.tag.Equals("tunel_derecha"))
                {
                    instanciadorDerecha.SendMessage("looking");
                    instanciadorIzquierda.SendMessage("notLooking");
                }
                // Mira fuera
                else
                {
                    instanciadorIzquierda.SendMessage("notLooking");
                    instanciadorDerecha.SendMessage("notLooking");
                }
            }
            else
            {
                 instanciadorIzquierda.SendMessage("notLooking");
                 instanciadorDerecha.SendMessage("notLooking");
            }
        }
	}
}
