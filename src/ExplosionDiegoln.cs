/*
 * Spawns three explosion objects as children of the object named "Player" at random offsets, plays
 * one of three sound sources, then destroys its own game object once more than 3 seconds have
 * passed since its first Update.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

public class ExplosionDiegoln : MonoBehaviour
{
    public GameObject explosion1;
    public GameObject explosion2;
    public GameObject explosion3;

    private AudioSource sound1;
    private AudioSource sound2;
    private AudioSource sound3;

    float timeToExplode;
    float time;
    float totalTime;
    bool explosion;


    void Start ()
	{
        // Needs at least three AudioSource components on this object; with fewer, indexing throws
        // here.
        AudioSource[] sources = this.GetComponents<AudioSource>();
        this.sound1 = sources[0];
        this.sound2 = sources[1];
        this.sound3 = sources[2];

        SoundFactory.manageSoundVolume(this.sound1, "effect");
        SoundFactory.manageSoundVolume(this.sound2, "effect");
        SoundFactory.manageSoundVolume(this.sound3, "effect");
	}
	
	void Update ()
	{
        totalTime += Time.deltaTime;
        time += Time.deltaTime;

        // timeToExplode starts at 0 in this code, so the first frame with positive deltaTime
        // spawns; the explosion flag then keeps the spawn to once per instance.
        if (time > timeToExplode && !explosion)
        {
            explosion = true;
            GameObject first = Instantiate(explosion1) as GameObject;
            GameObject second = Instantiate(explosion2) as GameObject;
            GameObject third = Instantiate(explosion3) as GameObject;

            // Find runs once per child; with no object named "Player" in the scene, .transform
            // throws.
            first.transform.parent = GameObject.Find("Player").transform;
            second.transform.parent = GameObject.Find("Player").transform;
            third.transform.parent = GameObject.Find("Player").transform;

            // Local positions are relative to the Player, so the explosions follow it as it moves.
            first.transform.localPosition = randomPosition();
            second.transform.localPosition = randomPosition();
            third.transform.localPosition = randomPosition();

            // Plays the first source not already playing; if all three are busy, none starts.
            if (!sound1.isPlaying)
            {
                sound1.Play();
            }
            else if (!sound2.isPlaying)
            {
                sound2.Play();
            }
            else if (!sound3.isPlaying)
            {
                sound3.Play();
            }

            time = 0;
        }

        // totalTime counts from this object's first Update, so it lives just over 3 seconds.
        if (totalTime > 3)
        {
            Destroy(this.gameObject);
        }
	}

    /// <summary>
    /// Each axis is drawn independently in [-2, 2] around zero, giving a point such as (1.3, -0.4,
    /// 1.9).
    /// </summary>
    Vector3 randomPosition()
    {
        Vector3 pos = Vector3.zero;

        float posicionAleatoriaX = UnityEngine.Random.Range(pos.x - 2, pos.x + 2);
        float posicionAleatoriaY = UnityEngine.Random.Range(pos.y - 2, pos.y + 2);
        float posicionAleatoriaZ = UnityEngine.Random.Range(pos.z - 2, pos.z + 2);

        Vector3 retorno = new Vector3(posicionAleatoriaX, posicionAleatoriaY, posicionAleatoriaZ);

        return retorno;
    }
}
