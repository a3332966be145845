using UnityEngine;

/// <summary>
/// Shows the level's zombie total as "/N" next to the kill counter.
/// </summary>
public class ZombiesInLevel : MonoBehaviour
{
    private GUIText zombies;
    private int number;
    private int fontSizeReference;

	// Use this for initialization
	void Start ()
    {
        zombies = GetComponent<GUIText>();
        adaptarTexto();
	}

    /*
     * Adapta el texto a la pantalla
     */
    private void adaptarTexto()
    {
        // Offsets are designed for a 1024x572 screen and scaled to the real one; the Y offset is
        // moved to the top, 103 reference pixels down, minus 5.
        float offsetX = guiText.pixelOffset.x * Screen.width / 1024 + 10 * Screen.width / 1024f;
        float offsetY = guiText.pixelOffset.y * Screen.height / 572 + Screen.height - 103f * Screen.height / 572 - 5;

        guiText.pixelOffset = new Vector2(offsetX, offsetY);
        // Font size is scaled by the average of the width and height ratios, e.g. on a 2048x1144
        // screen both ratios are 2 and the size doubles.
        guiText.fontSize = (int)(((float)Screen.width / 1024 + (float)Screen.height / 572) / 2 * guiText.fontSize);
    }

    // Setea el numero de zombies en un determinado nivel
    public void setNumberZombies(int number)
    {
        guiText.text = "/" + number.ToString();
    }
}
