using UnityEngine;

/// <summary>
/// Gameobjects com esse script possuem a capacidade de se moverem suavemente
/// em relação ao pai
/// </summary>
public class localPositionAnimation : MonoBehaviour 
{
	public Vector3 target;
	public float time = 0.2f;
	private Vector3 speed;
	public bool disableOnReach = false;
	public bool reached = false;
	void Update () 
	{
		transform.localPosition = Vector3.SmoothDamp(transform.localPosition,
		                                             target,
		                                             ref speed,
		                                             time);
		// With disableOnReach the object switches off within 0.1 units of target and reached is
		// never set.
		if(disableOnReach && Vector3.Distance(transform.localPosition,
		                                      target) < 0.1f)
		{
			gameObject.SetActive(false);
		}
		else if(!reached && Vector3.Distance(transform.localPosition,
		                                     target) < 0.1f)
		{
			// reached is never reset, so moving target again does not clear it.
			reached = true;
		}
	}
}
