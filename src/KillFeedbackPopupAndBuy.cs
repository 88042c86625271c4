/*
 * Clicking destroys the assigned popup, then starts the full-version purchase through the parental
 * gate.
 */
using UnityEngine;

public class KillFeedbackPopupAndBuy : MonoBehaviour {

	public GameObject popupToKill;
	
	void OnMouseUpAsButton() {
		Destroy(popupToKill);
		ControlInAppFlow.BuyFullVersion();
	}
}
