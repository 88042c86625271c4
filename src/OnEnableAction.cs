/*
 * On every enable, switches the listed objects off first and then on, so an object in both lists
 * ends up active.
 */
using UnityEngine;

public class OnEnableAction : MonoBehaviour {
	public GameObject[] objsToEnable;
	public GameObject[] objsToDisable;

	private void OnEnable() {
		foreach (GameObject go in objsToDisable) {
			go.SetActive(false);	
		}
		
		foreach (GameObject go in objsToEnable) {
			go.SetActive(true);
		}
	}
}
