/*
 * Eases the shared camera size toward a template's focus size during the first _inTime seconds.
 * For zoom indices 6 and 7 only, it also eases back out over the last _outTime seconds. It also
 * points the director at a focus target. zoomIn shrinks from the larger of the current and focus
 * sizes; other types grow from the smaller. Each frame starts from the director's current size,
 * and updating stops once the size reaches or passes the focus size in the effect's direction.
 */
using UnityEngine;
using System.Linq;

public  class CamEffZoom : BLCameraEffect
{
	private GameObject _focusTarget;

	private float _zoomSize;
	private float _inTime;
	private float _outTime;
	private int _camZoomIdx;

	public CamEffZoom (CameraDirecter cameraDirecter, eCameraEffType type, BLCameraZoomParam param, int camZoomIdx, GameObject focusTarget) : base(cameraDirecter,type,param._duration)
	{
		if(focusTarget == null)
		{
			// With no focus given, the director's current target is kept.
			_focusTarget = _cameraDirecter.GetCameraTarget();
		}
		else
		{
			_focusTarget = focusTarget;
		}

		_zoomSize = param._focusSize;
		_inTime = param._inDuration;
		_outTime = param._outDuration;
		_camZoomIdx = camZoomIdx;
	}


	public float GetZoomSize()
	{
		return _zoomSize;
	}

	public override void Enter ()
	{
		base.Enter ();

		_cameraDirecter.SetCameraTarget(_focusTarget);
	}

	public override void Update (float dt)
	{
		base.Update(dt);

		float camSize = _cameraDirecter.GetCamSize();
		// This gate also blocks the zoom-out step below once the focus size has been reached.
		if(CheckUpdate(camSize) == false)
			return;

		ZoomIn (camSize);
		ZoomOut();
	}
	
	private void ZoomIn(float currCamSize)
	{
		if(_elapsedTime >= _inTime)
			return;
		
		_cameraDirecter.SetCameraSize(GetInSize(currCamSize));
	}
	
	private void ZoomOut()
	{
		if(_elapsedTime <= _duration - _outTime)
			return;

		if(IsUseZoomOutValue() == false)
			return;
		
		_cameraDirecter.SetCameraSize(GetOutSize());
	}

	private bool IsUseZoomOutValue()
	{
		// The index compared here is the template position passed in by PlayCameraEffectZoom.
		bool easyLittleBosszUse = 6 == _camZoomIdx;
		bool diffLittleBosszUse = 7 == _camZoomIdx;

		return easyLittleBosszUse || diffLittleBosszUse;	
	}
	private float GetInSize(float camSize)
	{
		// Example for zoomIn: current 3.6, focus 2.0 and 0.1 s of a 0.5 s in-time give p 0.2, gap
		// 1.6 and size 3.28. The next frame starts from 3.28, so the approach is faster than
		// linear.
		float p = (float)(_elapsedTime / _inTime);

		float sizeGap = Mathf.Max(camSize, _zoomSize) - Mathf.Min(camSize, _zoomSize);

		float size = _effType == eCameraEffType.zoomIn ?
						GetMinusFromMax(camSize, _zoomSize, sizeGap, p):
						GetPlusFromMin(camSize, _zoomSize, sizeGap, p);
						
		return size;
	}

	private float GetOutSize()
	{
		// p rises from 0 at the start of the out phase: duration 2, out 0.5 and elapsed 1.75 give
		// (2-1.75-0.5)/0.5*-1 = 0.5.
		float p = (float)((_duration - _elapsedTime-_outTime) / _outTime) * -1;

		float camSize = _cameraDirecter.GetCamSize();

		float sizeGap = Mathf.Max(_cameraDirecter.GetCamSizetDefault(), _zoomSize) - Mathf.Min(_cameraDirecter.GetCamSizetDefault(), _zoomSize);

		float size = _effType == eCameraEffType.zoomIn ?
						GetPlusFromMin(camSize, _zoomSize, sizeGap, p) :
						GetMinusFromMax(camSize, _zoomSize, sizeGap, p);

		// The result is never below the current size, so this step only widens the view.
		return Mathf.Max(camSize, size);
	}

	
	public override void Exit ()
	{
		base.Exit();
	}

	private bool CheckUpdate(float camSize)
	{
		if(_effType == eCameraEffType.zoomIn)
			return _zoomSize < camSize;

		return _zoomSize > camSize;
	}

	private float GetMinusFromMax(float camSize, float zoomSize, float tempSizeGap, float per)
	{
		return Mathf.Max(camSize, zoomSize) - tempSizeGap * per;
	}

	private float GetPlusFromMin(float camSize, float zoomSize, float tempSizeGap, float per)
	{
		return Mathf.Min(camSize, zoomSize) + tempSizeGap * per;
	}
}
