/*
 * On click, makes nextMenu the menu that ScrollMenu acts on.
 */
using UnityEngine;

public class SetCurrentSelectedMenu : MonoBehaviour {
	
	public static GameObject selectedMenu;
	public GameObject nextMenu;
	
	void OnMouseUpAsButton() {
		selectedMenu = nextMenu;
	}
}
