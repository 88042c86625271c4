/*
 * Opens url from a click only after the parental gate calls back with permission.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour {


	public string url;

	void OnMouseUpAsButton() {
		
		ParentalGate.OnAllowed = OnParentalAllowed;

		ParentalGate.ShowGate();
	}

	void OnParentalAllowed() {
		if (ParentalGate.isAllowed) {
			Application.OpenURL(url);
		}
	}

}
