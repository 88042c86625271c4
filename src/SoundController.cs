/*
 * Toggles the shared static on flag on click and syncs this button's texture and the background
 * audio, playing or pausing it. OnEnable resyncs, so a button shows the current flag whenever it
 * is enabled.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

    public Texture2D texOn, texOff;
	public AudioSource source;

	public static bool on = true;

	public void OnMouseDown() {
		on = !on;

		CheckEnabled();
	}

	public void OnEnable() {
		CheckEnabled();
	}

	public void CheckEnabled() {
		if(source == null) {
			GameObject bkgSource = GameObject.Find("background");
			if(bkgSource != null) {
				source = bkgSource.audio;
			}
		}

		if(source != null) {
			if(on) {
				renderer.material.mainTexture = texOn;
				if(!source.isPlaying) {
					source.Play();
				}
			}
			else {
				renderer.material.mainTexture = texOff;
				if(source.isPlaying) {
					source.Pause();
				}
			}
		}
	}
	
}
