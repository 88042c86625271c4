/*
 * Tap points ChangeAlphaOnSlider.editing at editObject.
 */
using UnityEngine;

public class SetAsEditableOnSlider : MonoBehaviour {
	
	public GameObject editObject;
	
	void Tap() {
		ChangeAlphaOnSlider.editing = editObject;
	}
}
