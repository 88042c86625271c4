/*
 * On enable, jumps to startposition and then eases toward finalposition. The component removes
 * itself once within 0.1 units.
 */
using UnityEngine;

public class OnEnableStartAnimation : MonoBehaviour {
	
	public Vector3 startposition;
	public Vector3 finalposition;
	Vector3 speed;
	float timer = 0.2f;

	private void OnEnable() {
		transform.localPosition = startposition;
	}
	
	private void Update () {
		if (Vector3.Distance(transform.localPosition, finalposition) < 0.1f) {
			transform.localPosition = finalposition;
			// Once this component is destroyed, later enables of the object no longer reset or
			// animate it.
			Destroy(this);
			return;
		}
		
		transform.localPosition = Vector3.SmoothDamp (transform.localPosition, finalposition, ref speed, timer);
		// Shrinking the smoothing time by 5% each frame speeds up the approach: 0.2 becomes 0.19,
		// then about 0.18.
		timer *= 0.95f;
	}
}
