/*
 * Frees unreferenced assets whenever this component or its object is disabled.
 */
using UnityEngine;

public class UnloadResources : MonoBehaviour {

	void OnDisable () {
        Resources.UnloadUnusedAssets();
	}
}
