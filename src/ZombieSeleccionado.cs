/*
 * Its presence alone marks a zombie as selected in IAZombieRapido's kill and hit reports.
 */
using UnityEngine;

public class ZombieSeleccionado : MonoBehaviour 
{	
	public bool selectedZombie = true;
	
	public void setSelectedZombie()
	{
		selectedZombie = true;
	}
}
