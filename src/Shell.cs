/*
 * Plays the shell's sound on its first collision only, with the effect volume applied at Start,
 * and destroys the object two seconds after Start.
 */
using UnityEngine;
using AssemblyCSharp;

public class Shell : MonoBehaviour {

  private bool isSounded;
  private AudioSource sound;

  void Start () {
    Destroy(this.gameObject, 2f);
    this.sound = GetComponent<AudioSource>();
    SoundFactory.manageSoundVolume(this.sound, "effect");
  }

  void OnCollisionEnter (Collision collision) {
    // The flag stops later bounces from replaying the sound.
    if (!this.isSounded) {
      this.sound.Play();
      this.isSounded = true;
    }
  }
}
