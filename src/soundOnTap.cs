using UnityEngine;

/// <summary>
/// Plays its clip when the object is tapped.
/// </summary>
public class soundOnTap : MonoBehaviour {

	public AudioClip clip;

	public void Tap() {
		AudioSource.PlayClipAtPoint(clip, Vector3.zero);
	}
}
