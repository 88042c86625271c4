using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A smooth path through m_points: each stretch between two points is a cubic Bezier whose handles
/// follow the neighbouring points (Catmull-Rom style). Call Build after changing the points.
/// </summary>
[System.Serializable]
public class BezierSpline : BaseSpline {

	[System.Serializable]
	public class BezierSplinePoint {
		public Vector3 m_point;
	}

	/// <summary>
	/// A list walked by index, so a point written back by index during a foreach does not end the walk
	/// (AnimacaoSpline does so when it randomizes the points; .NET's List enumerator would throw).
	/// </summary>
	public class Points : List<BezierSplinePoint> {
		public new IEnumerator<BezierSplinePoint> GetEnumerator() {
			for(int i = 0; i < Count; i++)
				yield return this[i];
		}
	}

	public Points m_points = new Points();

	// Samples per stretch for measuring its length.
	private const int AMOSTRAS = 16;
	// Point, handle, handle, point, handle, handle, ... point.
	private Vector3[] m_controls;
	// Distance from the start at each sample.
	private float[] m_distances;

	public override void Build() {
		int n = m_points.Count;
		bool closed = WrapMode == SplineWrapMode.Loop && n > 2;
		int trechos = n < 2 ? 0 : (closed ? n : n - 1);
		m_controls = new Vector3[trechos * 3 + 1];
		for(int i = 0; i < trechos; i++) {
			Vector3 p0 = Point(i - 1, closed);
			Vector3 p1 = Point(i, closed);
			Vector3 p2 = Point(i + 1, closed);
			Vector3 p3 = Point(i + 2, closed);
			m_controls[i * 3] = p1;
			m_controls[i * 3 + 1] = p1 + (p2 - p0) / 6f;
			m_controls[i * 3 + 2] = p2 - (p3 - p1) / 6f;
		}
		if(n > 0)
			m_controls[trechos * 3] = Point(trechos, closed);

		m_distances = new float[trechos * AMOSTRAS + 1];
		Vector3 anterior = m_controls[0];
		for(int k = 1; k < m_distances.Length; k++) {
			Vector3 atual = Evaluate(k / (float)AMOSTRAS, false);
			m_distances[k] = m_distances[k - 1] + Vector3.Distance(anterior, atual);
			anterior = atual;
		}
		m_length = m_distances[m_distances.Length - 1];
	}

	public void ReversePoints() {
		m_points.Reverse();
	}

	public override Vector3 GetPosition(float distance) {
		return Evaluate(ParameterAt(distance), false);
	}

	public override Vector3 GetTangent(float distance) {
		return Evaluate(ParameterAt(distance), true);
	}

	private Vector3 Point(int index, bool closed) {
		int n = m_points.Count;
		return m_points[closed ? SplineUtil.WrapIndex(index, n) : SplineUtil.ClampIndex(index, n)].m_point;
	}

	/// <summary>
	/// The stretch number plus the fraction along it, for a distance from the start.
	/// </summary>
	private float ParameterAt(float distance) {
		if(Length <= 0)
			return 0;
		distance = SplineUtil.WrapPosition(WrapMode, distance, m_length);
		int k = 1;
		while(k < m_distances.Length - 1 && m_distances[k] < distance)
			k++;
		float trecho = m_distances[k] - m_distances[k - 1];
		float fracao = trecho > 0 ? Mathf.Clamp((distance - m_distances[k - 1]) / trecho, 0f, 1f) : 0f;
		return (k - 1 + fracao) / AMOSTRAS;
	}

	private Vector3 Evaluate(float t, bool tangent) {
		int trechos = (m_controls.Length - 1) / 3;
		if(trechos == 0)
			return tangent ? Vector3.zero : m_controls[0];
		int i = Mathf.Min(Mathf.FloorToInt(t), trechos - 1);
		float u = t - i;
		float v = 1f - u;
		Vector3 a = m_controls[i * 3];
		Vector3 b = m_controls[i * 3 + 1];
		Vector3 c = m_controls[i * 3 + 2];
		Vector3 d = m_controls[i * 3 + 3];
		if(tangent)
			return 3f * v * v * (b - a) + 6f * v * u * (c - b) + 3f * u * u * (d - c);
		return v * v * v * a + 3f * v * v * u * b + 3f * v * u * u * c + u * u * u * d;
	}
}
