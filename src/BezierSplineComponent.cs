using UnityEngine;

/// <summary>
/// Holds a BezierSpline whose points are relative to this object.
/// </summary>
public class BezierSplineComponent : SplineComponent {

	[SerializeField]
	private BezierSpline m_spline = new BezierSpline();

	public BezierSpline Spline {
		get { return m_spline; }
	}

	protected override BaseSpline GetSpline() {
		return m_spline;
	}
}
