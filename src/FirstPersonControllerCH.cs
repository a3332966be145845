using UnityEngine;
//-------------------------------------------------
// clase para mover al personaje CHAR con pad o teclado
//-------------------------------------------------

public class FirstPersonControllerCH : MonoBehaviour
{
	//como queremos mover y vision
	private Vector3 moveDirection ;
	private float speed;
	private float strafeSpeed;

	// detectamos si estamos en android o no
	private bool isAndroid = false;


	//------------------------------------------------
	// ciclo de vida
	//------------------------------------------------
	private void Start()
	{

		//---- comprobamos y fechamos
		CheckIsAndroid();
	}

	//----------------------------
	// actualizar cada  frame
	//--------------------------------------------------------
	private void FixedUpdate()
	{
		//pero si es andord  no

		if (isAndroid)
		{
			return;
		}

		MovePc();
	
		return;
	}

	//-------------------------------
	// fechamos si estamos en androdi son enventos de pulsacion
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

// --------------------------------------------------------------
// Mover para el PC con cursores 
//
//-------------------------------------------------------------
	private void MovePc(){
		// Only the sign of each axis is used, so movement is a fixed 10 units per second per axis,
		// with no analog speed.
		moveDirection.x = Input.GetAxis("Horizontal");
		moveDirection.z = Input.GetAxis("Vertical");
		
		if ( moveDirection.z > 0f){
			speed = 10.0f;
		}else if (moveDirection.z < 0){
			speed = -10.0f;
		}else {
			speed = 0.0f;
		}
		
		if ( moveDirection.x > 0.0f){
			strafeSpeed = 10.0f;
		}else if (moveDirection.x < 0.0f){
			strafeSpeed = -10.0f;
		}else {
			strafeSpeed = 0.0f;
		}
		
		
		// One MovePosition for both axes: a second call in the same step would replace the first.
		rigidbody.MovePosition(rigidbody.position + Camera.main.transform.right * strafeSpeed * Time.deltaTime
			+ Camera.main.transform.forward * speed * Time.deltaTime);
		
	}
}
