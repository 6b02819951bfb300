using UnityEngine;
using DataTable;
using DataForm;
using StaticFunction;

public class BuffTimer
{
	private float _duration;
	/// <summary>
	/// With a periodic tick the duration gets 0.1s extra, so a tick that lands at the end still
	/// fires. For example, 3s with a 1s tick lasts 3.1s; an infinite -1 stays -1.
	/// </summary>
	public	float	_Duration	{ get { return _duration; } set { _duration = value; if(IsValidTick() && !IsInfinite()) { _duration += 0.1f; } } }
	private float	_Elapsed	{ get; set; }

	public	float	_Remain		{ get { return _Duration - _Elapsed; } }
	public	float	_Tick		{ get; private set; }

	private	float	_TickElapsed { get; set; }
	public BuffTimer()
	{
		Clear();
	}

	public BuffTimer(float duratioin, float tick)
	{
		Setup(duratioin, tick);
	}

	public	bool	Update(float dt)
	{
		if(IsEnd())
			return false;

		_Elapsed += dt;

		if(IsValidTick())
		{
			_TickElapsed += dt;

			// Strict greater-than, and the leftover time is dropped, so ticks drift slightly later
			// than every _Tick seconds.
			if(_TickElapsed > _Tick)
			{
				_TickElapsed = 0;
				return true;
			}
		}

		return false;
	}

	public	void	Setup(float duratioin, float tick)
	{
		_Tick			= tick;
		_Duration		= duratioin;
		_Elapsed		= 0;
		_TickElapsed	= 0;
	}

	public	void	Clear()
	{
		Setup(0, 0);
	}

	/// <summary>
	/// -1 makes the timer infinite. Otherwise the new duration replaces the timer only if it is
	/// longer than the time remaining: 5s with 2s left restarts at 5s, but 1s is ignored.
	/// </summary>
	public	void	Reset(float duration)
	{
		if(duration == -1f)
		{
			Setup(duration, 0);
			return;
		}

		float elapsedTime = Mathf.Max(0, _Duration - _Elapsed);
		if(duration > elapsedTime)
		{
			_Duration	= duration;
			_Elapsed	= 0;
		}
	}

	public	bool	IsValidTick()
	{
		return _Tick > 0 && _Tick != float.MaxValue;
	}

	public	bool	IsEnd()
	{
		// Both -1 and float.MaxValue durations never end.
		if(IsInfinite())
			return false;

		return _Elapsed > _Duration && _Duration != float.MaxValue;
	}

	private bool IsInfinite()
	{
		return _Duration == -1f;
	}
}
