/*
 * Gives this object's material one of three textures at random on start; integer Random.Range(1,
 * 4) draws 1 to 3.
 */
using UnityEngine;

public class TextureCh : MonoBehaviour {
	
	public Texture one;
	public Texture two;
	public Texture three;
	
	
	// Use this for initialization
	void Start () {
		
		int numero = UnityEngine.Random.Range(1, 4);
		
		if(numero == 1)
		{
			renderer.material.mainTexture = one;
		} else if(numero == 2)	{
			
			renderer.material.mainTexture = two;
			
		} else {
			
			renderer.material.mainTexture = three;
		}
	}	
}
