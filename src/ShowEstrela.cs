/*
 * Plays a pop animation each time the object is enabled. The scale eases from scaleAtStart up to
 * scaleAtMax, down to scaleAtEnd, up to scaleAtMax2 and back to scaleAtEnd, while the object spins
 * by rotation1 and then rotation2 per second, and it finally holds rotationAtEnd.
 */
using UnityEngine;

public class ShowEstrela : MonoBehaviour {

	public Vector3 scaleAtStart;
	public Vector3 scaleAtMax;
	public Vector3 scaleAtMax2;
	public Vector3 scaleAtEnd;

	public Vector3 rotation1;
	public Vector3 rotation2;
	public Vector3 rotationAtEnd;

	public float timeUntilMax = 0.1f;
	public float timeUntilEnd = 0.1f;

	private int estado;
	private Vector3 speedS;
	private Vector3 speedR;

	void OnEnable() {
		transform.localScale = scaleAtStart;
		transform.eulerAngles = rotationAtEnd;
		estado = 0;
	}

	// Update is called once per frame
	void Update() {
		if(estado == 0) {
			transform.localScale = Vector3.SmoothDamp(transform.localScale, scaleAtMax, ref speedS, timeUntilMax);
			transform.Rotate(rotation1*Time.deltaTime);

			// Each stage snaps to its target once within 0.05 and moves estado on; stage 3 has no
			// exit and keeps easing toward scaleAtEnd.
			if(Vector3.Distance(transform.localScale, scaleAtMax) < 0.05f) {
				transform.localScale = scaleAtMax;
				estado = 1;
			}
		}
		else if(estado == 1) {
			transform.localScale = Vector3.SmoothDamp(transform.localScale, scaleAtEnd, ref speedS, timeUntilEnd);
			transform.Rotate(rotation2*Time.deltaTime);
			
			if(Vector3.Distance(transform.localScale, scaleAtEnd) < 0.05f) {
				transform.localScale = scaleAtEnd;
				estado = 2;
			}
		}
		else if(estado == 2) {
			transform.localScale = Vector3.SmoothDamp(transform.localScale, scaleAtMax2, ref speedS, timeUntilMax);
			transform.Rotate(rotation2*Time.deltaTime);
			
			if(Vector3.Distance(transform.localScale, scaleAtMax2) < 0.05f) {
				transform.localScale = scaleAtMax2;
				estado = 3;
			}
		}
		else if(estado == 3) {
			transform.localScale = Vector3.SmoothDamp(transform.localScale, scaleAtEnd, ref speedS, timeUntilEnd);
			// In the last stage the rotation is pinned every frame instead of spun.
			transform.eulerAngles = rotationAtEnd;
		}
	}
}
