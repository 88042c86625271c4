/*
 * Handles the gate's right answer by granting permission, running the pending callback and then
 * removing the gate.
 */
using UnityEngine;

public class ParentalCorrect : MonoBehaviour {
	

	void OnMouseUpAsButton () {
        ParentalGate.isShowing = false;
        ParentalGate.isAllowed = true;
		ParentalGate.AllowAction ();
		Destroy (ParentalGate.currentGate);
	} 
}
