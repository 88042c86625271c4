/*
 * Clicking this hides its parent popup and reloads the in-game scene.
 */
using UnityEngine;

public class InterlevelClose : MonoBehaviour {

	void OnMouseUpAsButton() {
		this.transform.parent.gameObject.SetActive(false);
		Application.LoadLevel("in-game");
	}
}
