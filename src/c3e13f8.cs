/*
 * Plays a sound from Resources once, on the first frame the localPositionAnimation on this object
 * reports reached; a missing clip plays nothing.
 */
using UnityEngine;

public class c3e13f8 : MonoBehaviour
{
    private bool played;
    private localPositionAnimation animation;

    public void OnEnable()
    {
        this.animation = this.GetComponent<localPositionAnimation>();
    }

    public void Update()
    {
        if (!this.animation.reached || this.played)
            return;
        this.played = true;
        AudioClip clip = Resources.Load<AudioClip>("eventos/customizados/c3e13f8_som");
        if (!((Object)clip != (Object)null))
            return;
        AudioSource.PlayClipAtPoint(clip, Vector3.zero);
    }
}
