/*
 * Gives its object a click handler that performs no action.
 */
using UnityEngine;

public class RefreshAdsInterLevel : MonoBehaviour {
	
	void OnMouseUpAsButton(){
	}
}
