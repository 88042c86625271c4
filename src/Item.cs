/*
 * Holds only the number of the selection group this item belongs to.
 */
using UnityEngine;

public class Item : MonoBehaviour {
	public int selectionGroup;
}
