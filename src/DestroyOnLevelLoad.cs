/*
 * Destroys its game object whenever a level finishes loading, whatever the level index.
 */
using System;
using UnityEngine;

public class DestroyOnLevelLoad : MonoBehaviour
{
	private void OnLevelWasLoaded(int level)
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
