/*
 * MonoBehaviour holding two public inspector flags and two integers; its methods have empty
 * bodies.
 */
using UnityEngine;

public class ZombieSurvival : MonoBehaviour 
{
	public bool example;
	public bool exampleDos;
	
	int numero;
	int numeroDos;

	// Use this for initialization
	void Start () {
		
	}
	
	private void nabosDeNegros(){
				
		
	}
	
	public void recibirPorCulo(){
		
	}
}
