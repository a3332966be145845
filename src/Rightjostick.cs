/*
 * Provides a touch look control on the upper-right quarter of the screen. Start finds the Player
 * transform and lays this texture over that quarter. On each physics step, if the first touch is
 * beginning, moving or stationary inside the texture, the player turns by that touch's offset from
 * the point at two thirds of the screen's width and height. A touch on the reference point does
 * not turn the player.
 */
using UnityEngine;

public class Rightjostick : MonoBehaviour {

  private Rect rect;
  private Transform player;
  private float diferenceX, diferenceY, speed, speed2;
  private Quaternion initRotation;

  void Start () {
    player = GameObject.Find("Player").GetComponent<Transform>();
    this.MakeRectangle();
    this.initRotation = player.rotation;
  }

  void FixedUpdate () {
    if (Input.touchCount > 0 &&
      Input.GetTouch(0).phase == TouchPhase.Began &&
      guiTexture.HitTest(Input.GetTouch(0).position) ||
      Input.touchCount > 0 &&
      Input.GetTouch(0).phase == TouchPhase.Moved &&
      guiTexture.HitTest(Input.GetTouch(0).position) ||
      Input.touchCount > 0 &&
      Input.GetTouch(0).phase == TouchPhase.Stationary &&
      guiTexture.HitTest(Input.GetTouch(0).position)) {
      // For example, on a 1200 by 900 screen the reference point is (800, 600). A touch at (1000,
      // 600) gives diferenceX 200, which yaws the player 4 degrees per 0.02 s step.
      diferenceX = (Input.GetTouch(0).position.x - Screen.width/1.5f);
      diferenceY = (Input.GetTouch(0).position.y - Screen.height/1.5f);
      // Turns about the world's up axis by the horizontal offset and about the player's own
      // right axis by the vertical one, in degrees per second.
      player.rotation = Quaternion.Euler(0, diferenceX*(Time.deltaTime), 0) *
                        player.rotation *
                        Quaternion.Euler(diferenceY*(Time.deltaTime), 0, 0);
    }
  }

  private void MakeRectangle () {
    this.rect = new Rect();
    // These use integer division, so a 1001-pixel width gives a 500-pixel width and x.
    this.rect.width = (Screen.width / 2);
    this.rect.height = (Screen.height / 2);
    this.rect.x = (Screen.width / 2);
    this.rect.y = (Screen.height / 2);
    guiTexture.pixelInset = this.rect;
  }

}
