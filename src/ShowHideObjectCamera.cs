/*
 * On enable, activates the left or right CameraAmy camera at its positionOnEnter with estado 0,
 * and on disable, deactivates it. Static flags let one enable overlap another: when a camera is
 * already on, the next disable is skipped, so the camera stays up.
 */
using UnityEngine;

public class ShowHideObjectCamera : MonoBehaviour {
	public bool left;

	private static bool amyOn = false;
	private static bool nextDisable = true;

	void OnEnable() {
		if(amyOn) {
			nextDisable = false;
		}
		else {
			nextDisable = true;
		}
		amyOn = true;

		if(left && CameraAmy.cameraEsq != null) {
			CameraAmy.cameraEsq.SetActive(true);
			CameraAmy.cameraEsq.transform.position = CameraAmy.cameraEsq.GetComponent<CameraAmy>().positionOnEnter;
			CameraAmy.cameraEsq.GetComponent<CameraAmy>().estado = 0;
		}
		else if(CameraAmy.cameraDir != null) {
			CameraAmy.cameraDir.SetActive(true);
			CameraAmy.cameraDir.transform.position = CameraAmy.cameraDir.GetComponent<CameraAmy>().positionOnEnter;
			CameraAmy.cameraDir.GetComponent<CameraAmy>().estado = 0;
		}
	}

	void OnDisable() {
		if(nextDisable) {
			if(left && CameraAmy.cameraEsq != null) {
				CameraAmy.cameraEsq.SetActive(false);
			}
			else if(CameraAmy.cameraDir != null) {
				CameraAmy.cameraDir.SetActive(false);
			}
			amyOn = false;
		}
		else {
			nextDisable = true;
		}
	}
}
