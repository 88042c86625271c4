using UnityEngine;

/// <summary>
/// Eases toward target every frame; changing target from outside moves the menu.
/// </summary>
public class animationMenu : MonoBehaviour {
	public Vector3 target;
	Vector3 speed = Vector3.zero;
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = Vector3.SmoothDamp(transform.localPosition,target, ref speed,0.1f);	
	}
}
