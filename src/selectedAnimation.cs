/*
 * Eases the object's local position toward target every frame with 0.2 s smoothing, so setting
 * target moves it.
 */
using UnityEngine;

public class selectedAnimation : MonoBehaviour {
	
	public Vector3 target;
	private Vector3 speed;
	
	private void Update() {
		this.transform.localPosition = Vector3.SmoothDamp(this.transform.localPosition, target, ref speed, 0.2f);
	}
}
