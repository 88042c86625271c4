/*
 * Clicking hides the caller's current line and turns on its sibling ShowAgain, so the line can be
 * brought back.
 */
using UnityEngine;

public class LineHider : MonoBehaviour {
	public CallLines caller;

	public void OnMouseUpAsButton() {
		caller.hideLine();
		caller.transform.parent.Find ("ShowAgain").gameObject.SetActive(true);
	}
}
