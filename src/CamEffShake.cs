/*
 * Jitters the main camera in steps spaced _gap seconds apart. X alternates sign every step, and Y
 * is random within plus or minus half the Y amount. Both are scaled by the magnitude and by a
 * falloff that stays 1 for the first half of the duration and then drops linearly to 0. Each step
 * adds to the camera's current position, not to a stored base, while z stays at the value captured
 * at construction.
 */
using UnityEngine;
using System;

public  class CamEffShake : BLCameraEffect
{
	private GameObject _focusTarget;

	private Vector3 _originalCamPos;
	private Transform _mainCam;

	private float _valueX;
	private float _valueY;
	private float _magnitude;
	private float _gap;
	private float _elapsedGap;

	private float _shakeDir;

	public CamEffShake (CameraDirecter cameraDirecter, eCameraEffType type, BLCameraShakeParam param, GameObject focusTarget) : base(cameraDirecter,type,param._duration)
	{
		_focusTarget = focusTarget;

		_valueX = param._amountX;
		_valueY = param._amountY;
		_magnitude = param._magnitude;
		_gap = param._gap;

		_elapsedGap = 0f;

		_mainCam =  _cameraDirecter.GetMainCamera().transform;
		_originalCamPos = _cameraDirecter.GetMainCamera().transform.position;

		// Calling GetX here seeds a random sign and flips it, so the steps alternate from the
		// first Shake.
		_shakeDir = GetX ();
	}

	public override void Enter ()
	{
		base.Enter ();

		if(_focusTarget != null)
			_cameraDirecter.SetCameraTarget(_focusTarget);
		
		Shake();
	}

	public override void Update (float dt)
	{
		base.Update(dt);
		
		if(RuncheckShakeGap(dt) == false)
			return;
		
		Shake ();
		
	}

	private bool RuncheckShakeGap(float dt)
	{
		_elapsedGap += dt;

		// Example: gap 0.03 with 0.016 s frames is false once, then true at 0.032; the counter
		// then restarts at zero and drops the 0.002 remainder.
		if(_elapsedGap < _gap)
			return false;
		
		_elapsedGap = 0f;
		
		return true;
	}

	private void Shake()
	{
		float p = _elapsedTime/_duration;
		// Example: p 0.25 gives c 1, p 0.75 gives 0.5 and p 1 gives 0.
		float c = 1.0f - Mathf.Clamp((2.0f*p - 1.0f), 0,1);

		float offsetX = _valueX * GetX();
		float offsetY = (UnityEngine.Random.value*_valueY - _valueY*.5f);
		offsetX = offsetX*_magnitude*c;
		offsetY = offsetY*_magnitude*c;
		
		_cameraDirecter.GetMainCamera().transform.position = new Vector3(_mainCam.position.x + offsetX, _mainCam.position.y + offsetY, _originalCamPos.z);
	}

	private float GetX()
	{
		if(_shakeDir == 0)
			_shakeDir = Mathf.Sign(UnityEngine.Random.Range(0,2) -1);

		_shakeDir *= -1;

		return _shakeDir;
	}
}
