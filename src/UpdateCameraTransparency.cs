/*
 * Sets this camera to sort transparent objects by orthographic depth, once, on Awake.
 */
using UnityEngine;

public class UpdateCameraTransparency : MonoBehaviour {

	void Awake () {
        this.camera.transparencySortMode = TransparencySortMode.Orthographic;
	}
}
