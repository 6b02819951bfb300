/*
 * Base lifecycle for timed camera effects: Enter resets the clock, Update adds frame time, and
 * isDurationOver lets the owner know when to call Exit.
 */
using UnityEngine;

public class BLCameraEffect
{
	protected CameraDirecter _cameraDirecter;
	
	protected  float _duration;
	protected float _elapsedTime;

	public eCameraEffType _effType;
	
	public BLCameraEffect(CameraDirecter cameraDirecter,eCameraEffType type, float duration)
	{
		_cameraDirecter = cameraDirecter;
		_effType = type;
		
		_duration = duration;

		// A zero duration becomes float.MinValue, the most negative float, so isDurationOver is
		// already true before any time passes.
		if(_duration == 0)
			_duration = float.MinValue;
	}
	
	
	public virtual void Enter()
	{
		_elapsedTime = 0;
	}
	public virtual void Update(float dt)
	{
		_elapsedTime +=  dt;
	}

	public virtual void LateUpdate(float dt)
	{

	}
	
	public virtual void Exit()
	{
		
	}
	
	public bool isDurationOver() 
	{
		if(_elapsedTime > _duration)
			return true;
			
		return false;
	}

}
