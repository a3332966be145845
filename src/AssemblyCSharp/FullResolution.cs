/*
 * Scales the scene's "Content" object so a layout sized for 1024x572 fills the actual screen, and
 * sets the camera's orthographic half-height to half the screen height in pixels.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FullResolution
	{
		static float nativeX = 1024;
		static float nativeY = 572;
		static float deviceX;
		static float deviceY;
		public static float scaleFactorX;
		public static float scaleFactorY;
		public FullResolution () {
		}

		public static void apply(Camera camera){
			deviceX = Screen.width;
			deviceY = Screen.height;

			// Example: a 2048x1144 screen gives scale factors of 2 and 2, and an orthographic size
			// of 572.
			scaleFactorX = deviceX / nativeX;
			scaleFactorY = deviceY / nativeY;
		
			GameObject.Find ("Content").GetComponent<Transform> ().localScale = new Vector3 (scaleFactorX, scaleFactorY, 1);
			camera.orthographicSize = deviceY/2;
		}

	}
}
