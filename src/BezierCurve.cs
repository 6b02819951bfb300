/*
 * A cubic Bezier curve over four control points, whose last point can follow a target Transform,
 * taken as an offset from a start world point. Every GetPoint or GetVelocity call refreshes that
 * endpoint from the target until the target becomes null or inactive. After that the last computed
 * endpoint is kept.
 */
using UnityEngine;

[System.Serializable]
public class BezierCurve
{
	public Vector3[] _points;
	Vector3 _startWorldPoint;
	Transform _target;
	bool _targetDisabled = false;

	Vector3 _destPoint;

	public BezierCurve(Vector3[] points, Vector3 startWorldPoint, Transform target = null)
	{
		SetPoint(points);
		_startWorldPoint = startWorldPoint;
		_target = target;

		// Without a target the endpoint is points[3]. With a target, the initial offset keeps its
		// full 3D value.
		if (_target == null) {
			_destPoint = points [3];
		} else {
			_destPoint = _target.position - _startWorldPoint;
		}
	}
	
	public Vector3 GetPoint (float t)
	{
		TargetDisableSetup ();

		Vector3 point;

		// The branch tests the reference, so a deactivated but living target keeps using the
		// frozen _destPoint.
		if (_target == null) {
			point = Bezier.GetPoint(_points[0], _points[1], _points[2], _points[3], t);
		} else {
			point = Bezier.GetPoint(_points[0], _points[1], _points[2], _destPoint, t);
		}
		return point;
	}

	public Vector3 GetVelocity (float t)
	{
		TargetDisableSetup ();

		Vector3 velocity;

		if (_target == null) {
			velocity = Bezier.GetFirstDerivative(_points[0], _points[1], _points[2], _points[3], t);
		} else {
			velocity = Bezier.GetFirstDerivative(_points[0], _points[1], _points[2], _destPoint, t);
		}

		return velocity;
	}
	
	public Vector3 GetDirection (float t)
	{
		return GetVelocity(t).normalized;
	}

	public void SetPoint(Vector3[] points)
	{
		_points = points;
	}

	private Vector2 CalcDestPoint(Vector3 targetPos, Vector3 startWorldPoint)
	{

		return (Vector2)targetPos - (Vector2)startWorldPoint;
	}

	/// <summary>
	/// _targetDisabled latches: once it is true it is never reset, so a target that becomes active
	/// again no longer moves the endpoint. Each refresh converts the offset through Vector2, which
	/// drops Z.
	/// </summary>
	private void TargetDisableSetup()
	{
		if (_targetDisabled == false)
			_targetDisabled = IsTargetDisabled (_target);

		if (_targetDisabled == false) 
		{
			_destPoint = CalcDestPoint (_target.position, _startWorldPoint);
		}
	}

	bool IsTargetDisabled (Transform target)
	{
		return (target == null) || (target.gameObject.activeInHierarchy == false);
	}
	
}
