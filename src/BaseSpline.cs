using UnityEngine;

/// <summary>
/// A path walked by distance: GetPosition and GetTangent take a distance along it, wrapped into
/// [0, Length] by the wrap mode (SplineUtil.WrapPosition).
/// </summary>
[System.Serializable]
public abstract class BaseSpline {

	public enum SplineWrapMode {
		Once,
		Loop,
		PingPong,
		Repeat
	}

	/// <summary>
	/// Loop also closes the path from the last point back to the first.
	/// </summary>
	public SplineWrapMode WrapMode = SplineWrapMode.Once;

	/// <summary>
	/// Below 0 until Build runs, so a copied spline builds again when first read.
	/// </summary>
	protected float m_length = -1;

	public float Length {
		get {
			if(m_length < 0)
				Build();
			return m_length;
		}
	}

	public abstract void Build();
	public abstract Vector3 GetPosition(float distance);
	public abstract Vector3 GetTangent(float distance);

	public SplineIterator GetIterator() {
		return new SplineIterator(this);
	}

	/// <summary>
	/// Walks a spline: Iterate moves it by a distance, and positions are placed by the transform
	/// given to SetTransform (its position and scale and its parents'; rotation is ignored).
	/// </summary>
	public class SplineIterator {
		private BaseSpline m_spline;
		private Transform m_transform;
		private float m_position;
		private bool m_onceOut;

		public SplineIterator(BaseSpline spline) {
			m_spline = spline;
		}

		public void SetTransform(Transform transform) {
			m_transform = transform;
		}

		public void Reset() {
			m_position = 0;
			m_onceOut = false;
		}

		public void Iterate(float distance) {
			m_position += distance;
			// Only the Once mode ends; the others wrap forever.
			if(m_spline.WrapMode == SplineWrapMode.Once && m_position >= m_spline.Length)
				m_onceOut = true;
		}

		public bool IsOnceOut() {
			return m_onceOut;
		}

		public Vector3 GetPosition() {
			return ToWorld(m_spline.GetPosition(m_position), true);
		}

		public Vector3 GetTangent() {
			return ToWorld(m_spline.GetTangent(m_position), false);
		}

		private Vector3 ToWorld(Vector3 v, bool isPoint) {
			for(Transform t = m_transform; t != null; t = t.parent) {
				v = new Vector3(v.x * t.localScale.x, v.y * t.localScale.y, v.z * t.localScale.z);
				if(isPoint)
					v += t.localPosition;
			}
			return v;
		}
	}
}
