/*
 * Toggles aiming for the selected firearm. Start reads the selected weapon into actualWeapon, and
 * CheckStartMarker needs it to run first because it reads actualWeapon. CheckStartMarker then
 * stores that weapon's local rest position, and endMarker starts equal to it. On each unpaused
 * frame, unless the weapon is KATANA or Shoot.flag_recargar is set, a right click toggles aiming
 * through MousePoint. On Android, a touch beginning on this texture does the same. The weapon is
 * then eased toward endMarker. Aiming sets the static flagPoint, tells the Player object
 * SetPointing and hides Mira. For the sniper it also hides the cannon and hands and narrows the
 * field of view.
 */
using UnityEngine;
using AssemblyCSharp;

public class Point : MonoBehaviour {

  public Transform ak47, shotGun, pistola, mp5, sniper;
  public GameObject sniperCanon, hands;
  private Vector3 startMarker, endMarker;
  private string actualWeapon;
  private float startTime, journeyLength;
  [System.NonSerialized]
  public static bool flagPoint = false;
  /// <summary>
  /// Holds the toggle state: 0 means not aiming and 1 means aiming. MousePoint switches between the
  /// two.
  /// </summary>
  private int cont;
  private bool isAndroid;
  public float speed = 0.1f;
  public float smooth = 5.0f;

  void Start () {
		this.CheckWeapon();
    this.CheckStartMarker();
    this.endMarker = this.startMarker;
    this.CheckIsAndroid();
  }

  void Update () {
    if (!PauseMode.enabled) {
      this.disparo();
    }
  }

  private void disparo () {
    // While reloading, toggling is skipped and the weapon is not moved either.
    if (!this.actualWeapon.Equals("KATANA") && !Shoot.flag_recargar) {
      if (this.isAndroid) {
        int touchCount = Input.touchCount;
        // Each touch that begins inside the texture toggles once, so two such touches in the same
        // frame cancel each other out.
        for(int i = 0; i < touchCount; i++ ) {
          if (guiTexture.HitTest(Input.touches[i].position) &&
            Input.touches[i].phase == TouchPhase.Began){
              this.MousePoint();
          }
        }
      } else {
        if (Input.GetMouseButtonDown(1)) {
          this.MousePoint();
        }
      }
      // The weapon is eased every frame, not only on a toggle, so it keeps closing in on its
      // target across frames.
      this.MoveWeaponPoint();
    }
  }

  /// <summary>
  /// Any name not listed falls through to KATANA.
  /// </summary>
  private void CheckWeapon () {
    if (PlayerData.getSelectedWeapon().Equals("AK47")) {
      this.actualWeapon = "AK47";
    } else if (PlayerData.getSelectedWeapon().Equals("SHOTGUN")) {
      this.actualWeapon= "SHOTGUN";
    } else if (PlayerData.getSelectedWeapon().Equals("PISTOLA")) {
      this.actualWeapon = "PISTOLA";
    } else if (PlayerData.getSelectedWeapon().Equals("MP5")) {
      this.actualWeapon = "MP5";
    } else if (PlayerData.getSelectedWeapon().Equals("SNIPER")) {
      this.actualWeapon = "SNIPER";
    } else {
      this.actualWeapon = "KATANA";
    }
  }

  public void MoveWeaponPoint () {
    if (this.actualWeapon.Equals("AK47")) {
      // Each frame the weapon covers the fraction 5·deltaTime of the remaining gap. At 50 frames
      // per second that is a tenth, so the gap shrinks geometrically and does not reach exactly
      // zero.
      ak47.transform.localPosition = Vector3.Lerp(this.ak47.transform.localPosition,
                                                  this.endMarker,
                                                  5F*Time.deltaTime);
    } else if (this.actualWeapon.Equals("SHOTGUN")) {
      shotGun.transform.localPosition = Vector3.Lerp(this.shotGun.transform.localPosition,
                                                  this.endMarker,
                                                  5F*Time.deltaTime);
    } else if (this.actualWeapon.Equals("PISTOLA")) {
      pistola.transform.localPosition = Vector3.Lerp(this.pistola.transform.localPosition,
                                                  this.endMarker,
                                                  5F*Time.deltaTime);
    } else if (this.actualWeapon.Equals("MP5")) {
      mp5.transform.localPosition = Vector3.Lerp(this.mp5.transform.localPosition,
                                                  this.endMarker,
                                                  5F*Time.deltaTime);
    } else if (this.actualWeapon.Equals("SNIPER")) {
      sniper.transform.localPosition = Vector3.Lerp(this.sniper.transform.localPosition,
                                                  this.endMarker,
                                                  5F*Time.deltaTime);
    }
  }

  private void MousePoint () {
    // The first press enters aiming and the next one leaves it.
    if (this.cont == 0) {
      GameObject.FindGameObjectWithTag("Player").SendMessage("SetPointing", true);
      this.cont++;
      CheckEndMarker();
      flagPoint = true;
      // The sniper view changes are chosen by Estats.WEAPON, not by actualWeapon.
      if (Estats.WEAPON.Equals("SNIPER")) {
        this.sniperCanon.SetActive(false);
        this.hands.SetActive(false);
        Camera.main.fieldOfView = 40F;
      }
      GameObject.Find("Mira").SendMessage("Hide");
    } else {
      // Leaving aim sends the weapon back toward the rest position recorded at Start.
      this.endMarker = this.startMarker;
      GameObject.FindGameObjectWithTag("Player").SendMessage("SetPointing", false);
      this.cont = 0;
      flagPoint = false;
      if (Estats.WEAPON.Equals("SNIPER")) {
        this.sniperCanon.SetActive(true);
        this.hands.SetActive(true);
        Camera.main.fieldOfView = 60F;
      }
      GameObject.Find("Mira").SendMessage("Show");
    }
  }

  /// <summary>
  /// For KATANA nothing is recorded and startMarker keeps the zero vector; disparo never moves a
  /// weapon in that case.
  /// </summary>
  private void CheckStartMarker () {
    if (this.actualWeapon.Equals("AK47")) {
      this.startMarker = this.ak47.transform.localPosition;
    } else if (this.actualWeapon.Equals("SHOTGUN")) {
      this.startMarker = this.shotGun.transform.localPosition;
    } else if (this.actualWeapon.Equals("PISTOLA")) {
      this.startMarker = this.pistola.transform.localPosition;
    } else  if (this.actualWeapon.Equals("MP5")) {
      this.startMarker = this.mp5.transform.localPosition;
    } else if (this.actualWeapon.Equals("SNIPER")) {
      this.startMarker = this.sniper.transform.localPosition;
    }
  }

  /// <summary>
  /// The aiming positions are fixed local offsets, one for each firearm.
  /// </summary>
  private void CheckEndMarker () {
    if (this.actualWeapon.Equals("AK47")) {
      this.endMarker = new Vector3(-0.07F, 0.03F, -0.01F);
    } else if (this.actualWeapon.Equals("SHOTGUN")) {
      this.endMarker = new Vector3(-0.07F, 0.032F, -0.02F);
    } else if (this.actualWeapon.Equals("PISTOLA")) {
      this.endMarker = new Vector3(-0.07F, 0.026F, -0.05F);
    } else if (this.actualWeapon.Equals("MP5")) {
      this.endMarker = new Vector3(-0.07F, 0.027F, -0.02F);
    } else if (this.actualWeapon.Equals("SNIPER")) {
      this.endMarker = new Vector3(-0.069F, 0.015F, -0.21F);
    }
  }

  /// <summary>
  /// When true, disparo reads touches instead of the right mouse button.
  /// </summary>
  private void CheckIsAndroid () {
    if (Application.platform == RuntimePlatform.Android) {
      this.isAndroid = true;
    } else {
      this.isAndroid = false;
    }
  }
}
