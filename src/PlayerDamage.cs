/*
 * Drives a full-screen overlay that shows damage. Start stretches the texture over the screen and
 * makes it transparent. ApplyDamage shows it at alpha 0.3, plays the hurt sound and sends
 * actualizaVida to the PlayerInfo object. Update then fades the overlay while the game is
 * unpaused.
 */
using UnityEngine;
using AssemblyCSharp;

public class PlayerDamage : MonoBehaviour {

  private int width, height;
  private bool isHurting;
  private float elapsedTime;
  private Color color;
  private GameObject lifeInfo;
  private AudioSource sHerida;

	void Start () {
    this.width = Screen.width;
    this.height = Screen.height;
    Rect rect = new Rect(0f, 0f, this.width, this.height);
    guiTexture.pixelInset = rect;
    Color color = guiTexture.color;
    color.a = 0.0F;
    guiTexture.color = color;
    this.lifeInfo = GameObject.Find("PlayerInfo");
    this.sHerida = GetComponent<AudioSource>();
    SoundFactory.manageSoundVolume(this.sHerida, "effect");
	}

	void Update () {
    if (!PauseMode.enabled && this.isHurting) {
		  AlphaDamage();
    }
	}

  public void ApplyDamage () {
    this.isHurting = true;
    this.color = guiTexture.color;
    color.a = 0.3F;
    guiTexture.color = color;
    this.sHerida.Play();
    this.lifeInfo.SendMessage("actualizaVida");
  }

  public void AlphaDamage () {
    this.elapsedTime += Time.deltaTime;
    // Alpha drops by 0.01 each time more than 0.1 s has built up. Starting from 0.3, it takes
    // about 30 steps, just over three seconds, before alpha goes below zero and fading stops.
    // Pausing freezes the count.
    if (this.elapsedTime > 0.1f) {
      this.color = guiTexture.color;
      this.color.a -= 0.01F;
      guiTexture.color = this.color;
      this.elapsedTime = 0.0F;
      if (this.color.a < 0) {
        this.isHurting = false;
      }
    }
  }
}
