/*
 * Each frame, eases the material colour's alpha toward target over about time seconds. With
 * disableAtEnd, the object deactivates once alpha drops below 0.05. EnderLines waits time plus
 * delay before loading.
 */
using UnityEngine;

public class FadeoutScreen : MonoBehaviour
{
	public Color color;
	private float speed;
	public bool disableAtEnd;
	public float time = 2f;
	public float delay = 0.5f;
	public float target = 1f;
    private void Update()
	{
		this.color.a = Mathf.SmoothDamp(this.color.a, this.target, ref this.speed, this.time);
		if (this.color.a < 0.05f && this.disableAtEnd)
		{
			this.color.a = 0f;
			base.gameObject.SetActive(false);
		}
		base.renderer.material.color = this.color;
	}
}
