/*
 * Clicking advances the assigned Liner to its next line.
 */
using UnityEngine;

public class NextLine : MonoBehaviour {
	public Liner liner;

	public void OnMouseUpAsButton () {
		liner.nextLine ();
	}
}
