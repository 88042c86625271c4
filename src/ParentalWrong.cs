/*
 * Handles a wrong answer by closing the gate without running the pending callback.
 */
using UnityEngine;

public class ParentalWrong : MonoBehaviour {
	

	void OnMouseUpAsButton(){
        ParentalGate.isShowing = false;

        Destroy(ParentalGate.currentGate);
	}
}
