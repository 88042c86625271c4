using UnityEngine;

public class restorePurchases : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The object removes itself on start, so the restore handler below cannot be reached while
		// it exists.
		Destroy(this.gameObject);
	}
	
	void OnMouseDown() {
		ControlInAppFlow.RestorePurchases();
	}
}
