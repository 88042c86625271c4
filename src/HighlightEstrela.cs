/*
 * A floating score label for one highlighted item. UpdatePoints writes the item's weight for the
 * mission style, times ten, into the texto TextMesh and its child copies, and picks a vertical
 * drift by the weight's sign. Update waits tempoAteFadeout seconds, then fades and drifts over
 * tempoAteDestroy seconds before destroying itself. OnDestroy decrements Hightlights.leftEstrelas
 * so the spawner can tell when every label is gone.
 */
using System;
using UnityEngine;

public class HighlightEstrela : MonoBehaviour
{
	public string item;
	private int estado;
	public float tempoAteFadeout = 1f;
	public float tempoAteDestroy = 1f;
	private float innerTimer;
	private Vector3 speed;
	private Vector3 target;
	private float alpha = 1f;
	private float speedAlpha;
	private TextMesh textMesh;
	private Color color;
	private float yDelta;
	public void Update()
	{
		if (this.estado == 0)
		{
			this.innerTimer += Time.deltaTime;
			if (this.innerTimer > this.tempoAteFadeout)
			{
				// Subtracting rather than zeroing carries the overshoot into the fade phase.
				this.innerTimer -= this.tempoAteFadeout;
				this.target = base.transform.position;
				this.target.y = this.target.y + this.yDelta;
				this.estado = 1;
			}
		}
		else if (this.estado == 1)
		{
			this.alpha = Mathf.SmoothDamp(this.alpha, 0f, ref this.speedAlpha, this.tempoAteDestroy);
			base.transform.position = Vector3.SmoothDamp(base.transform.position, this.target, ref this.speed, this.tempoAteDestroy);
			this.color = this.textMesh.color;
			this.color.a = this.alpha;
			this.textMesh.color = this.color;
			this.innerTimer += Time.deltaTime;
			if (this.innerTimer > this.tempoAteDestroy)
			{
				this.innerTimer -= this.tempoAteDestroy;
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}
	public void OnEnable()
	{
		// textMesh is set here, so UpdatePoints only works once the object has been enabled.
		// Instantiating an active prefab does that.
		this.textMesh = base.transform.Find("texto").GetComponent<TextMesh>();
	}
	public void UpdatePoints()
	{
		// Requires an entry for item and for the mission's estilo in pontuacao.weights.
		this.textMesh.text = (pontuacao.weights[this.item][Mission.data.estilo] * 10).ToString();
		for (int i = 0; i < this.textMesh.transform.childCount; i++)
		{
			this.textMesh.transform.GetChild(i).GetComponent<TextMesh>().text = this.textMesh.text;
		}
		// Example: weight 3 shows "30" and rises 0.5, weight -2 shows "-20" and drops 3, and
		// weight 0 stays in place.
		if (pontuacao.weights[this.item][Mission.data.estilo] > 0)
		{
			this.yDelta = 0.5f;
		}
		else if (pontuacao.weights[this.item][Mission.data.estilo] < 0)
		{
			this.yDelta = -3f;
		}
		else
		{
			this.yDelta = 0f;
		}
	}
	public void OnDestroy()
	{
		Hightlights.leftEstrelas--;
	}
}
