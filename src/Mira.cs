/*
 * Colours a crosshair texture kept at the screen centre. Start scales its pixel inset from a 1024
 * by 572 reference to the current screen, centres it, and records whether the selected weapon is
 * KATANA. Each unpaused frame, unless it is hidden or the weapon is KATANA, a ray is cast through
 * the screen centre. The crosshair turns red on objects tagged zombie or cabeza and white
 * otherwise. Point calls Hide and Show by message; each changes the alpha and sets the flag that
 * stops recolouring.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

public class Mira : MonoBehaviour {

  private RaycastHit hit;
  private Ray ray;
  private bool isHide,isKatana;
  private GUITexture texture;

  void Start () {
    this.texture = this.GetComponent<GUITexture>();
    this.adaptarTextura();
    if (PlayerData.getSelectedWeapon().Equals("KATANA")) {
      this.isKatana = true;
    } else {
      this.isKatana = false;
    }
  }

  void Update () {
    if (!PauseMode.enabled && !this.isHide && !this.isKatana) {
      this.sightColor();
    }
  }

  private void sightColor() {
    this.ray = Camera.main.ScreenPointToRay(
      new Vector3(Screen.width / 2, Screen.height / 2, 0.0F)
    );

    // A miss within 100 units turns it white, as any other target does.
    if (Physics.Raycast(this.ray, out hit, 100f)) {
      if (this.hit.collider.gameObject.tag == "zombie" ||
          this.hit.collider.gameObject.tag == "cabeza") {
        gameObject.guiTexture.color = Color.red;
      } else {
        gameObject.guiTexture.color = Color.white;
      }
    } else {
      gameObject.guiTexture.color = Color.white;
    }
  }

  private void adaptarTextura () {
    // The inset is scaled per axis and then centred. For example, a 64 by 64 inset on a 2048 by
    // 1144 screen becomes 128 by 128 at (960, 508).
    float width = this.texture.pixelInset.width * (Screen.width / 1024f);
    float height = this.texture.pixelInset.height * (Screen.height / 572f);
    // Screen.width / 2 is integer division, so a 1025-pixel width gives 512.
    float x = (Screen.width / 2) - (width / 2);
    float y = (Screen.height / 2) - (height / 2);
    this.texture.pixelInset = new Rect(x, y, width, height);
  }

  /// <summary>
  /// Besides the alpha change, this sets isHide, which stops Update from recolouring until Show
  /// clears it.
  /// </summary>
  public void Hide () {
    Color color = gameObject.guiTexture.color;
    color.a = 0.0F;
    gameObject.guiTexture.color = color;
    this.isHide = true;
  }

  public void Show () {
    Color color = gameObject.guiTexture.color;
    color.a = 128F;
    gameObject.guiTexture.color = color;
    this.isHide = false;
  }

}
