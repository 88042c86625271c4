using UnityEngine;

/// <summary>
/// Letterboxes or pillarboxes the camera to widthRatio:heightRatio. Example: 16:9 target on a 4:3
/// screen gives scaleheight 0.75, a band 0.75 high at y 0.125.
/// </summary>
public class cameraAspect : MonoBehaviour {
	public float widthRatio = 0;
	public float heightRatio = 0;
	
	public static  float scaleheight;
	public static Rect rect;
	
	// Use this for initialization
	void Start () {
		// Both ratios default to 0 and must be set in the inspector.
		float targetaspect = widthRatio / heightRatio;
 
		// determine the game window's current aspect ratio
		float windowaspect = (float)Screen.width / (float)Screen.height;
 
		// current viewport height should be scaled by this amount
		
		scaleheight = windowaspect / targetaspect;
 
		// obtain camera component so we can modify its viewport
		Camera camera = GetComponent<Camera>() as Camera;
 
		// if scaled height is less than current height, add letterbox
		if (scaleheight < 1.0f)
		{  
			rect = camera.rect;
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera.rect = rect;
		}
		else // add pillarbox
		{
			float scalewidth = 1.0f / scaleheight;
	        rect = camera.rect;
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			camera.rect=rect;
		}
	}
}
