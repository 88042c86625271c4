/*
 * While controlActivation.readyToGo is true, a press replays the last line of the sibling Enredo's
 * CallLines and hides this button.
 */
using UnityEngine;

public class LineShowAgain : MonoBehaviour {
	void OnMouseDown() {
		if (controlActivation.readyToGo) {
			transform.parent.Find("Enredo").GetComponent<CallLines>().showLast();

			gameObject.SetActive(false);
		}
	}
}
