/*
 * Plays one of six randomly chosen clips for a zombie's death, attack or hurt, at the zombie's
 * position and at the sound-effects volume from PlayerData. The three methods are reached by name,
 * for instance through SendMessage from IAZombieRapido, and each does nothing while PauseMode is
 * enabled. AudioSource.PlayClipAtPoint creates its own temporary source, so a clip keeps playing
 * after the zombie object is destroyed.
 */
using UnityEngine;
using AssemblyCSharp;

public class ZombieSound : MonoBehaviour {
	
	/// <summary>
	/// Death clips, drawn with equal chance by diedSound.
	/// </summary>
	public AudioClip sMuerte1;
	public AudioClip sMuerte2;
	public AudioClip sMuerte3;
	public AudioClip sMuerte4;
	public AudioClip sMuerte5;
	public AudioClip sMuerte6;
	
	/// <summary>
	/// Attack clips, drawn by attackSound.
	/// </summary>
	public AudioClip sAtaque1;
	public AudioClip sAtaque2;
	public AudioClip sAtaque3;
	public AudioClip sAtaque4;
	public AudioClip sAtaque5;
	public AudioClip sAtaque6;
	
	/// <summary>
	/// Hurt clips, drawn by hurtSound.
	/// </summary>
	public AudioClip sHurt1;
	public AudioClip sHurt2;
	public AudioClip sHurt3;
	public AudioClip sHurt4;
	public AudioClip sHurt5;
	public AudioClip sHurt6;	
		
	/// <summary>
	/// Receives the diedSound message sent once when an IAZombieRapido dies; a paused game gets no
	/// death sound.
	/// </summary>
	public void diedSound()
	{
		if(!PauseMode.enabled)
		{
		    // Integer Random.Range excludes 7, so the draw is 1 to 6 and every case is equally
		    // likely.
		    int random = Random.Range(1, 7);
		
		    switch(random)
		    {
			    case 1:
			    // The third argument is the volume, read from PlayerData.getSoundEffects on each
			    // call.
			    AudioSource.PlayClipAtPoint(sMuerte1, transform.position, PlayerData.getSoundEffects());
			    break;
			
   		        case 2:
			    AudioSource.PlayClipAtPoint(sMuerte2, transform.position, PlayerData.getSoundEffects());
			    break;			
						
			    case 3:
			    AudioSource.PlayClipAtPoint(sMuerte3, transform.position, PlayerData.getSoundEffects());
			    break;
				
		        case 4:
			    AudioSource.PlayClipAtPoint(sMuerte4, transform.position, PlayerData.getSoundEffects());
			    break;			
						
			    case 5:
			    AudioSource.PlayClipAtPoint(sMuerte5, transform.position, PlayerData.getSoundEffects());
    		    break;			
		
                case 6:
			    AudioSource.PlayClipAtPoint(sMuerte6, transform.position, PlayerData.getSoundEffects());
    		    break;
		    }		                        		
		}
	}
	
	/// <summary>
	/// Receives attackSound from an attack that passed its 0.2 s hurt check, 0.2 s before the
	/// damage lands.
	/// </summary>
	public void attackSound()
	{		
		if(!PauseMode.enabled)
		{		
		    // Same 1-to-6 draw as diedSound.
		    int random = Random.Range(1, 7);
		
		    switch(random)
		    {
			    case 1:
			       AudioSource.PlayClipAtPoint(sAtaque1, transform.position, PlayerData.getSoundEffects());
			    break;
			
   		        case 2:
			       AudioSource.PlayClipAtPoint(sAtaque2, transform.position, PlayerData.getSoundEffects());
			    break;			
						
			    case 3:
			       AudioSource.PlayClipAtPoint(sAtaque3, transform.position, PlayerData.getSoundEffects());
			    break;
				
		       	case 4:
			       AudioSource.PlayClipAtPoint(sAtaque4, transform.position, PlayerData.getSoundEffects());
			    break;			
						
			    case 5:
			       AudioSource.PlayClipAtPoint(sAtaque5, transform.position, PlayerData.getSoundEffects());
    		    break;			
		
                case 6:
			       AudioSource.PlayClipAtPoint(sAtaque6, transform.position, PlayerData.getSoundEffects());
    		    break;
		    }		                        		
		}		
	}
	
	/// <summary>
	/// Receives hurtSound from QuitLife only when no hit reaction is running, so several hits
	/// within 0.2 s play one hurt clip.
	/// </summary>
	public void hurtSound()
	{
		if(!PauseMode.enabled)
		{		
		    int random = Random.Range(1, 7);
		
		    switch(random)
		    {
			    case 1:
			        AudioSource.PlayClipAtPoint(sHurt1, transform.position, PlayerData.getSoundEffects());
			    break;
			
   		        case 2:
			        AudioSource.PlayClipAtPoint(sHurt2, transform.position, PlayerData.getSoundEffects());
			    break;			
						
			    case 3:
			        AudioSource.PlayClipAtPoint(sHurt3, transform.position, PlayerData.getSoundEffects());
			    break;
				
		        case 4:
			        AudioSource.PlayClipAtPoint(sHurt4, transform.position, PlayerData.getSoundEffects());
			    break;			
						
			    case 5:
			        AudioSource.PlayClipAtPoint(sHurt5, transform.position, PlayerData.getSoundEffects());
    		    break;			
		
                case 6:
			        AudioSource.PlayClipAtPoint(sHurt6, transform.position, PlayerData.getSoundEffects());
    		    break;
		    }		                        								
		}				
	}
}
