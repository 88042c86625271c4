/*
 * After a click, eases toAnimate toward finalposition each frame. Once within 0.1 units it snaps
 * there, then switches the listed objects off and then on.
 */
using UnityEngine;

public class OnClickDisableAfterAnimation : MonoBehaviour {
	
	public Vector3 finalposition;
	public GameObject toAnimate;
	public GameObject[] toDisable;
	public GameObject[] toEnable;
	
	private Vector3 speed;
	private float timer = 0.08f;
	
	private bool started = false;
	
	private void OnMouseUpAsButton() {
		started = true;
	}
	
	private void Update () {
		if (started) {
			if (Vector3.Distance(toAnimate.transform.localPosition, finalposition) < 0.1f) {
				toAnimate.transform.localPosition = finalposition;
				
				// Enabling runs after disabling, so an object listed in both arrays ends up
				// active.
				foreach (GameObject go in toDisable) {
					go.SetActive(false);	
				}

				foreach (GameObject go in toEnable) {
					go.SetActive(true);	
				}
			} else {
				toAnimate.transform.localPosition = Vector3.SmoothDamp (toAnimate.transform.localPosition, finalposition, ref speed, timer);
			}
		} else if (Input.GetKey(KeyCode.Escape)) {
			// Disable to nullify back button
		}
	}
}
