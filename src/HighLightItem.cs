/*
 * Plays a one-shot red highlight through the shader's _Influence float. State 0 eases influence up
 * to 1, and state 1 waits waitingTime seconds. State 2 eases influence back to 0, then the object
 * destroys itself.
 */
using System;
using UnityEngine;

public class HighLightItem : MonoBehaviour
{
	/// <summary>
	/// Never assigned in this class, so at its default of 0 the hold ends on the first frame with
	/// elapsed time.
	/// </summary>
	private float waitingTime;
	public int estado;
	private float speed;
	private float currentTime;
	private float reddingTime = 0.1f;
	private void Update()
	{
		if (this.estado == 0)
		{
			this.currentTime = Mathf.SmoothDamp(this.currentTime, 1f, ref this.speed, this.reddingTime);
			base.renderer.material.SetFloat("_Influence", this.currentTime);
			if (this.currentTime == 1f)
			{
				this.estado = 1;
				this.currentTime = 0f;
			}
			// SmoothDamp only approaches 1, so the value is snapped above 0.98. The equality check
			// above then passes on the following frame.
			if (this.currentTime > 0.98f)
			{
				this.currentTime = 1f;
			}
		}
		else if (this.estado == 1)
		{
			this.currentTime += Time.deltaTime;
			if (this.currentTime > this.waitingTime)
			{
				this.estado = 2;
				this.currentTime = 0f;
			}
		}
		else if (this.estado == 2)
		{
			this.currentTime = Mathf.SmoothDamp(this.currentTime, 1f, ref this.speed, this.reddingTime);
			base.renderer.material.SetFloat("_Influence", 1f - this.currentTime);
			if (this.currentTime > 0.98f)
			{
				this.currentTime = 1f;
			}
			// Here the snap comes before the check, so destruction happens on the same frame.
			if (this.currentTime == 1f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}
}
