/*
 * Fits the camera viewport to a 16:9 area once at start, adding bars either above and below or on
 * the left and right.
 */
using UnityEngine;

public class ControllingCameraAspectScript : MonoBehaviour {
	// Use this for initialization
	void Start () {

		float targetaspect = 16.0f / 9.0f;
		float windowaspect = (float)Screen.width / (float)Screen.height;
		float scaleheight = windowaspect / targetaspect;
		Camera camera = GetComponent<Camera> ();

		// A 4:3 screen gives 1.333 / 1.778 = 0.75, so the height is 0.75 with y at 0.125. A 21:9
		// screen gives 1.3125, so the width is about 0.762 with x at about 0.119.
		if (scaleheight < 1.0f)
		{
			Rect rect = camera.rect;

			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;

			camera.rect = rect;
		}
		else
		{
			float scalewidth = 1.0f / scaleheight;

			Rect rect = camera.rect;

			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;

			camera.rect = rect;
		}	
	}
}
