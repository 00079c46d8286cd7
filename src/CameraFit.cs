/*
 * Widens the camera's field of view to 70 when the screen is narrower than 16:9, e.g. 4:3 gives
 * 1.333 / 1.778 = 0.75.
 */
using UnityEngine;

public class CameraFit : MonoBehaviour
{
	

	void Start ()
	{

		float targetaspect = 16.0f / 9.0f;
		float windowaspect = (float)Screen.width / (float)Screen.height;
		float scaleheight = windowaspect / targetaspect;
		Camera camera = GetComponent<Camera>();
		if (scaleheight < 1.0f)
		{
			print ("less ");
			camera.fieldOfView=70;
			
	
		}
		else
		{
			print (" not less ");
		}
	}
}
