/*
 * Holds a default four-point curve built on Awake and Reset, and maps the curve's local results
 * into world space through this Transform. _points is the same array the curve uses, so Inspector
 * edits reshape the curve.
 */
using UnityEngine;

 public class BezierCurveEditor : MonoBehaviour {

	[HideInInspector]
	public BezierCurve _curve;
	public Vector3[] _points;

	public void Awake()
	{
		Reset();
	}

	public void Reset()
	{
		Vector3[] points = new Vector3[4];

		points[0] = new Vector3(0f, 0f, 0f);
		points[1] = new Vector3(1f, 1f, 0f);
		points[2] = new Vector3(3f, 1f, 0f);
		points[3] = new Vector3(4f, 0f, 0f);

		_curve = new BezierCurve( points, this.transform.position);
		_points = _curve._points;
	}
         
	
	public Vector3 GetPoint (float t)
	{
		return transform.TransformPoint(_curve.GetPoint(t));
	}

	public Vector3 GetVelocity (float t)
	{
		// Subtracting transform.position removes the translation, leaving only rotation and scale
		// applied to the velocity.
		return transform.TransformPoint(_curve.GetVelocity(t)) - transform.position;
	}

	public Vector3 GetDirection (float t)
	{
		// Unlike the other two methods, the direction is not transformed and stays in the curve's
		// local space.
		return _curve.GetVelocity(t).normalized;
	}
}
