/*
 * Clicking this object destroys the assigned popup object.
 */
using UnityEngine;

public class KillFeedbackPopup : MonoBehaviour {

	public GameObject popupToKill;

	void OnMouseUpAsButton() {
		Destroy(popupToKill);
	}
}
