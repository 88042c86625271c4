using UnityEngine;

/// <summary>
/// A MonoBehaviour holding a spline, placed by its transform. GetPosition wraps the distance by the
/// spline's wrap mode.
/// </summary>
public abstract class SplineComponent : MonoBehaviour {

	protected abstract BaseSpline GetSpline();

	/// <summary>
	/// The world position at a distance along the spline.
	/// </summary>
	public Vector3 GetPosition(float distance) {
		BaseSpline.SplineIterator iter = GetSpline().GetIterator();
		iter.SetTransform(transform);
		iter.Iterate(distance);
		return iter.GetPosition();
	}
}
