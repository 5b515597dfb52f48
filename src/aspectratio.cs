/*
 * Letterboxes or pillarboxes this camera at startup so its viewport keeps a 16:9 shape.
 */
using UnityEngine;

public class aspectratio : MonoBehaviour {	
	
	void Start(){
		
		float targetaspect = 16.0f/9.0f;
		
		float windowaspect = ( float )Screen.width/ ( float )Screen.height ;
		
		float scaleheight = windowaspect/ targetaspect;
		
		Camera camera = GetComponent<Camera>();
		
		// Example: a 4:3 window gives 1.333 / 1.778 = 0.75, so the viewport is full width, 0.75
		// tall, and starts 0.125 up.
		if (scaleheight < 1.0f)  {
			Rect rect = camera.rect;
			
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera.rect = rect;
		}
		else {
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
