/*
 * When clicked, scrolls the shared selected menu by delta and pauses its holder's input briefly,
 * or steps a fish-eye menu by one. The menu comes from SetCurrentSelectedMenu.selectedMenu, falls
 * back to defaultMenu, and is replaced by overridedMenu whenever that is set.
 */
using UnityEngine;
using System.Collections;

public class ScrollMenu : MonoBehaviour {

	public float delta;
	public scrollableHolder.ScrollDirection direction;
	public GameObject overridedMenu; 
	public GameObject defaultMenu;
	public bool forceDefaultToSet = false;
	public float timeToWaitUntilRelease = 0.25f;
	
	void OnMouseUpAsButton() {
		if (SetCurrentSelectedMenu.selectedMenu == null)
		{
			SetCurrentSelectedMenu.selectedMenu = defaultMenu;
		}

		if (overridedMenu != null) {
			SetCurrentSelectedMenu.selectedMenu = overridedMenu;	
		}

		// A selected menu must exist by this point, so defaultMenu or overridedMenu has to be set
		// when nothing is selected.
		if (SetCurrentSelectedMenu.selectedMenu.GetComponent<scrollableHolder>() != null) {
			SetCurrentSelectedMenu.selectedMenu.GetComponent<scrollableHolder>().ignoreInput = true;
			Vector3 target = SetCurrentSelectedMenu.selectedMenu.GetComponent<scrollableHolder>().target;

			if (direction == scrollableHolder.ScrollDirection.Y) {
				target.y += delta;
			} else {
				target.x += delta;
			}

			SetCurrentSelectedMenu.selectedMenu.GetComponent<scrollableHolder>().target = target;
			StartCoroutine(stopIgnoreInput(SetCurrentSelectedMenu.selectedMenu.GetComponent<scrollableHolder>()));
		} else if (SetCurrentSelectedMenu.selectedMenu.GetComponent<fishEyeScroll>() != null) {
			// Adds the negated sign of delta: delta 3 adds -1 and delta -2 adds 1, while a zero
			// delta yields NaN.
			SetCurrentSelectedMenu.selectedMenu.GetComponent<fishEyeScroll>().selected += Mathf.Abs(delta)/-delta;
		}
	}

	IEnumerator stopIgnoreInput(scrollableHolder holder) {
		yield return new WaitForSeconds(timeToWaitUntilRelease);
		// Frees the holder it blocked, even if another menu was selected during the wait.
		holder.ignoreInput = false;
	}

	public void OnEnable() {
		if (forceDefaultToSet) {
			SetCurrentSelectedMenu.selectedMenu = defaultMenu;
		}
	}
}
