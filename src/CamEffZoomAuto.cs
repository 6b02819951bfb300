/*
 * Zooms from the director's default size to the template's focus size over _inTime. It holds
 * between the phases, returns toward the default over the final _outTime, and restores the default
 * exactly on Exit. Unlike CamEffZoom, each frame interpolates from the fixed default, not the
 * current size, so the change is linear in time. It retargets the director onto the focus target,
 * or keeps the current target when none is given.
 */
using UnityEngine;
using System.Linq;

public  class CamEffZoomAuto : BLCameraEffect
{
	private GameObject _focusTarget;

	private float _cameraFocusSize;
	private float _inTime;
	private float _outTime;

	public CamEffZoomAuto (CameraDirecter cameraDirecter, eCameraEffType type, BLCameraZoomParam param, GameObject focusTarget) : base(cameraDirecter,type,param._duration)
	{
		if(focusTarget == null)
		{
			_focusTarget = _cameraDirecter.GetCameraTarget();
		}
		else
		{
			_focusTarget = focusTarget;
		}
		
		_cameraFocusSize = param._focusSize;
		_inTime = param._inDuration;
		_outTime = param._outDuration;
	}

	public override void Enter ()
	{
		base.Enter ();

		_cameraDirecter.SetCameraTarget(_focusTarget);
	}

	public override void Update (float dt)
	{
		base.Update(dt);

		if(_elapsedTime < _inTime)
		{
			// Example: default 3.6, focus 2.0 and 0.25 s of a 0.5 s in-time give per 0.5 and size
			// 3.6 - 1.6*0.5 = 2.8.
			float per = (float)(_elapsedTime / _inTime);

			float sizeGap = Mathf.Max(_cameraDirecter.GetCamSizetDefault(), _cameraFocusSize) - Mathf.Min(_cameraDirecter.GetCamSizetDefault(), _cameraFocusSize);

			if(_cameraDirecter.GetCamSizetDefault() > _cameraFocusSize)
			{
				_cameraDirecter.SetCameraSize(Mathf.Max(_cameraDirecter.GetCamSizetDefault(), _cameraFocusSize) - sizeGap*per);
			}
			else
			{
				_cameraDirecter.SetCameraSize(Mathf.Min(_cameraDirecter.GetCamSizetDefault(), _cameraFocusSize) + sizeGap*per);
			}
			
		}
		else if(_elapsedTime > _duration - _outTime)
		{
			// per runs from 0 to 1 across the out phase; with default 3.6 and focus 2.0 the size
			// is 2.0 + 1.6*per, reaching 3.6 at the end. No size is set while neither phase holds.
			float per = (float)((_duration - _elapsedTime-_outTime) / _outTime) * -1;

			float sizeGap = Mathf.Max(_cameraDirecter.GetCamSizetDefault(), _cameraFocusSize) - Mathf.Min(_cameraDirecter.GetCamSizetDefault(), _cameraFocusSize);

			if(_cameraDirecter.GetCamSizetDefault() > _cameraFocusSize)
			{
				_cameraDirecter.SetCameraSize(Mathf.Min(_cameraDirecter.GetCamSizetDefault(), _cameraFocusSize) + sizeGap*per);
			}
			else
			{
				_cameraDirecter.SetCameraSize(Mathf.Max(_cameraDirecter.GetCamSizetDefault(), _cameraFocusSize) - sizeGap*per);
			}
		}
	}

	public override void Exit ()
	{
		base.Exit();

		// Restoring here covers a last frame that stopped short of the default.
		_cameraDirecter.SetCameraSize(_cameraDirecter.GetCamSizetDefault());
	}
}
