using UnityEngine;

public class SplineTest : MonoBehaviour {

	public SplineComponent m_spline;
	
	public float m_position;
	public float m_speed=1f;
	
	// Update is called once per frame
	void Update () {
		// m_position is never wrapped or clamped. What happens past the end is up to GetPosition.
		m_position += m_speed*Time.deltaTime;
		transform.position = m_spline.GetPosition(m_position);

	}
}
