/*
 * Shoot sends aWake once, only from objects named ZombieDormido or ZombieComiendo; the first call
 * ends the check regardless of the name.
 */
using UnityEngine;

public class ZombieCollider : MonoBehaviour {
	
	private float elapsedTime = 0;
	
	bool flagAnimation = false;
	
	private bool flag_aWake = true;
	
	public void Shoot()
	{		
		if( flag_aWake )
		{
			if(gameObject.name.Equals("ZombieDormido") || gameObject.name.Equals("ZombieComiendo"))
			{				                                   				
				gameObject.SendMessage("aWake");
			}			
			
			flag_aWake = false;		
		}
	}
}
