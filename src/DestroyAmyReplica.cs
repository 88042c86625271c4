/*
 * Clicking this object marks the shared Amy replica for destruction on the next level load.
 */
using UnityEngine;

public class DestroyAmyReplica : MonoBehaviour
{
	private void OnMouseDown()
	{
		replicateActiveAmy.replica.AddComponent<DestroyOnLevelLoad>();
	}
}
