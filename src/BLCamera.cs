/*
 * Moves one layer camera toward a followed transform with a parallax-style scale. The target's
 * offset from a map center is multiplied per axis by attraction factors, shifted by the offset and
 * gaps, clamped into a min/max box, and then eased toward each frame. Init must run first because
 * it fetches the Camera component and the map center that every point calculation uses. The min
 * and max corners pass through the same scaling as the followed point, so the clamp compares like
 * with like.
 */
using UnityEngine;

public  class BLCamera : MonoObject
{
	protected Camera _camera;
	
	public Transform _follow;
	public Vector3 offset;
	public Vector3 minCameraPoint;
	public Vector3 maxCameraPoint;
	public Vector3 mapCenterPoint;
	
	public float GapY;
	public float _lerpX = 3.0f;
	public float _lerpY = 3.0f;
	public float layerAttractX = 0.8f;
	public float layerAttractY = 0.2f;

	public float _StartGap {get;set;}

	public void Init()
	{
		_camera = GetComponent<Camera>();

		mapCenterPoint = GetMapCenter();

		_StartGap = 0.0f;
	}

	private Vector3 GetMapCenter()
	{
		return ConstValues.Game.Normal._cameraMapCenter;
	}

	public void DoLateUpdate(float dt)
	{
		if(_follow == null)
			return;

		Vector3 point = GetCameraPoint();
		_Position = GetLerpedPoint (point, dt);
	}

	public void SetFollowingTarget(GameObject target)
	{
		_follow = target.transform;
	}
	public void SetCameraSize(float size)
	{
		// The applied orthographic size is 98% of the request, e.g. 3.6 becomes 3.528.
		_camera.orthographicSize = size  * 0.98f;
	}

	public virtual void SetCameraMinPoint(Vector3 point, Vector3 wallGap)
	{
		// The wall gap shifts the bound before scaling, so its effect shrinks by the attraction
		// factors too.
		point += wallGap;
		
		float x;
		x = (point - mapCenterPoint).x * layerAttractX;
		
		float y = (point - mapCenterPoint).y * layerAttractY + GapY;

		minCameraPoint = new Vector3(x,y) + mapCenterPoint + offset;
	}

	public virtual void SetCameraMaxPoint(Vector3 point, Vector3 wallGap)
	{
		point += wallGap;
		
		float x;
		x = (point - mapCenterPoint).x * layerAttractX;
		float y = (point - mapCenterPoint).y * layerAttractY + GapY;

		maxCameraPoint = new Vector3(x,y) + mapCenterPoint + offset;
	}

	public void SetOffsetX(float x)
	{
		offset = new Vector3(x, offset.y, offset.z);
	}

	public void SetOffsetY(float y)
	{
		offset = new Vector3(offset.x, y, offset.z);
	}

	public void SetLerpX(float x)
	{
		_lerpX = x;
	}

	public void SetLerpZeroPoint()
	{
		_Position = GetCameraPoint();
	}

	protected virtual Vector3 GetCameraPoint()
	{
		Vector3 point = Vector3.zero;

		if(_follow != null)
		{
			point = _follow.position;
		}
		
		float x;
		
		// Example: follow x 10, center x 0, layerAttractX 0.8 and offset x 2 give 10 before
		// clamping; with no target the point is Vector3.zero.
		x = (point - mapCenterPoint).x * layerAttractX + _StartGap;
		
		float y = (point - mapCenterPoint).y * layerAttractY + GapY;
			
		Vector3 cameraPoint = new Vector3(x,y) + mapCenterPoint + offset;

		cameraPoint.x = Mathf.Clamp (cameraPoint.x,minCameraPoint.x,maxCameraPoint.x);
		cameraPoint.y = Mathf.Clamp (cameraPoint.y,minCameraPoint.y,maxCameraPoint.y);

		// _StartGap is a one-shot shift, cleared after the first point that uses it.
		_StartGap = 0.0f;

		return cameraPoint;
	}

	private Vector3 GetLerpedPoint(Vector3 cameraPoint, float dt)
	{
		float x;
		
		// t is _lerpX*dt, e.g. 3*0.016 moves 4.8% of the remaining distance; Mathf.Lerp clamps t
		// at 1, so a long frame snaps.
		x = Mathf.Lerp(this.transform.position.x , cameraPoint.x,_lerpX*dt);
		
		float y = Mathf.Lerp(this.transform.position.y , cameraPoint.y, _lerpY*dt);
	
		// z is taken straight from the target point without easing.
		return new Vector3(x,y,cameraPoint.z);
	}

		public bool IsInCameraRange(float x)
					{
						// Both bounds are inclusive.
						return minCameraPoint.x <= x && x <= maxCameraPoint.x;
					}




}
