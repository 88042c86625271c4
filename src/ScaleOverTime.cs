using UnityEngine;

public class ScaleOverTime : MonoBehaviour {

	private float timer;
	
	public AnimationCurve curve;	
	private Vector3 scalaInicial;
	public float totalTime = 1;
	
	// Use this for initialization
	void Start () {
		scalaInicial = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		this.timer += Time.deltaTime;
		// The curve is evaluated past 1 after totalTime, so the curve's post-wrap mode decides the
		// final scale.
		transform.localScale = scalaInicial * curve.Evaluate(this.timer / this.totalTime);
	}
}
