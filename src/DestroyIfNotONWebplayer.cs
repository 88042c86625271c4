/*
 * Destroys its own game object each time this component is enabled.
 */
using System;
using UnityEngine;

public class DestroyIfNotONWebplayer : MonoBehaviour
{
	private void OnEnable()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
