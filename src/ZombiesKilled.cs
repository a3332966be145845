/*
 * Displays the kill count on a GUIText that scales with the screen. nuevaMuerte increments the
 * count. Each unpaused frame, Update writes the count to the text and, when the number changes,
 * grows the font by 10 per frame up to 20 above its reference size, then shrinks it back.
 * fixBugFontSize restores the reference size if the font has stayed different for over half a
 * second.
 */
using UnityEngine;
using AssemblyCSharp;

public class ZombiesKilled : MonoBehaviour
{
    private int killedZombies;
    private GUIText zombies;
    private int actualNumber;
    private bool change;
    private bool decrease;
    private int fontSizeReference;
    private float timeBugFontSize;


	// Use this for initialization
	void Start ()
    {
        zombies = GetComponent<GUIText>();
        adaptarTexto();
        actualNumber = 0;
	}
	
	void Update ()
    {
        if (!PauseMode.enabled)
        {
            fixBugFontSize();

            zombies.text = killedZombies.ToString();
            efectoEscalado();
        }
	}
    /*
     * Adapta el texto a la pantalla
     */
    private void adaptarTexto()
    {
        // Offsets are scaled from a 1024 by 572 reference, and y is raised by the screen height
        // minus 103 scaled units and 5 pixels.
        guiText.pixelOffset = new Vector2(guiText.pixelOffset.x * ((float)Screen.width / 1024) + 5,
                                          guiText.pixelOffset.y * ((float)Screen.height / 572) + Screen.height - 103 * ((float)Screen.height / 572) - 5);

        // The font scales by the mean of both ratios: at 2048 by 1144 both are 2, so a size of 20
        // becomes 40, which is kept as the reference.
        guiText.fontSize = (int)(((float)Screen.width / 1024 + (float)Screen.height / 572) / 2 * guiText.fontSize);
        fontSizeReference = guiText.fontSize;
    }

    private void fixBugFontSize()
    {
        if (guiText.fontSize != fontSizeReference)
        {
            timeBugFontSize += Time.deltaTime;
        }
        else
        {
            timeBugFontSize = 0;
        }

        // Only a difference that lasts past 0.5 seconds is reset.
        if (timeBugFontSize > 0.5f)
        {
            guiText.fontSize = fontSizeReference;
        }
    }

    // hace un efecto de escalado en el contador de zombies
    private void efectoEscalado()
    {
        // Parses the text Update has just set from killedZombies.
        if (int.Parse(zombies.text) != actualNumber)
        {
            change = true;
            actualNumber = int.Parse(zombies.text);
        }

        if (change)
        {
            // With a reference of 40, the sizes over the frames are 50, 60, 50 and 40; the shrink
            // starts on the same frame the growth ends.
            if (zombies.fontSize < fontSizeReference + 20)
            {
                zombies.fontSize += 10;
            }
            else
            {
                decrease = true;
                change = false;
            }
        }

        if (decrease)
        {
            if (zombies.fontSize > fontSizeReference)
            {
                zombies.fontSize -= 10;
            }
            else
            {
                decrease = false;
            }
        }
    }

    // Se ha masacrado una nueva horda
    public void nuevaMuerte()
    {
        killedZombies++;
    }
}
