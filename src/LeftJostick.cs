/*
 * On Android, moves the Player transform each physics step from touches on this pad's GUITexture.
 * The first touch's offset from the pad centre sets forward and strafe speeds, applied along the
 * main camera's forward and right axes in world space; with no touch on the pad, movement stops.
 */
using UnityEngine;

public class LeftJostick : MonoBehaviour
{
	private Transform player;
	// detectamos si estamos en android o no
	private bool isAndroid = false;
	
	private float speed;
	
	private float strafeSpeed;
	
	private float diferenceX;
	
	private float diferenceY;
	
	private Rect rect;

	private float realSpeed=5.0f;

	//------------------------------------------------
	// inicializaciones
	//------------------------------------------------
	private void Start()
	{
		CheckIsAndroid();
		rect = guiTexture.GetScreenRect();
		player = GameObject.Find("Player").GetComponent<Transform>();
	}

	private void FixedUpdate()
	{
		if (isAndroid)
		{
			if ( (Input.touchCount>0 && ((
					Input.GetTouch(0).phase == TouchPhase.Began || 
					Input.GetTouch(0).phase == TouchPhase.Stationary ||
					Input.GetTouch(0).phase == TouchPhase.Moved ) 
				     && guiTexture.HitTest(Input.GetTouch(0).position)))) {

				// Speed is proportional to the distance from the centre of the pad.
				diferenceX = Input.GetTouch(0).position.x-(rect.x+rect.width/2);
				diferenceY = Input.GetTouch(0).position.y-(rect.y+rect.height/2);
				
				if ( diferenceY > 0){
					speed = diferenceY*realSpeed * Time.deltaTime;

				}else if (diferenceY < 0){
					speed = diferenceY*realSpeed * Time.deltaTime;

				}else {
					speed = 0f;
				}
				
				// Example: a pad at x 0 with width 200 has centre 100; a touch at x 150 gives 50,
				// so with Time.deltaTime 0.02 strafeSpeed is 50*5*0.02 = 5 and Translate moves
				// 5*0.02 = 0.1 units, since deltaTime is applied twice.
				if ( diferenceX > 0){
					strafeSpeed = diferenceX*realSpeed * Time.deltaTime;

				}else if (diferenceX < 0){
					strafeSpeed = diferenceX*realSpeed * Time.deltaTime;

				}else {
					strafeSpeed = 0f;
				}
				
			}else{
				speed = 0f;
				strafeSpeed=0f;

			}

			player.Translate(Camera.main.transform.right * strafeSpeed * Time.deltaTime, Space.World);
			player.Translate(Camera.main.transform.forward * speed * Time.deltaTime, Space.World);

		}
	}

	//-------------------------------
	// comprobamos que platform es??
	//------------------------------
	private void CheckIsAndroid(){
		
		if((Application.platform == RuntimePlatform.Android))
		{
			isAndroid = true;
		}
		else
		{
			isAndroid=false;

		}
	}

}
