/*
 * Sizes this camera's viewport to cover one bar beside the parent camera's letterboxed or
 * pillarboxed viewport. With a parent rect x of 0.1 and width 0.8, RIGHT gives x 0.9 and width
 * 0.1.
 */
using UnityEngine;

public class cameraAspectAuxBox : MonoBehaviour {
	public enum Position{LEFT, RIGHT, TOP, BOTTOM};
	public Position pos = Position.LEFT;
	
	void Start(){
		calculateRectOfCamera();
	}
	
	public void calculateRectOfCamera(){
		
		Camera cam = transform.parent.camera;
		if(cam!=null){
			Rect rectMine = new Rect(0,0,1,1);
			if(pos == Position.LEFT){
				rectMine.width = cam.rect.x;
			}
			else if (pos == Position.RIGHT){
				rectMine.x = cam.rect.width + cam.rect.x;
				rectMine.width =  cam.rect.x;
			}
			else if(pos == Position.TOP){
				rectMine.height = cam.rect.y;
			}else if(pos== Position.BOTTOM){
				rectMine.y = cam.rect.height + cam.rect.y;
				rectMine.height = cam.rect.y;
			}
			this.GetComponent<Camera>().rect = rectMine;
		}
	}
}
