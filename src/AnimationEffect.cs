/*
 * Base for timed visual effects run by AnimationEffectControl, which calls Enter when adding,
 * Update each frame, and Exit once the effect ends or is replaced. Update waits out the delay,
 * fires OnDelayEnd once, and then maps time to a percent for SetValue. A nonzero tick switches to
 * ping-pong mode: each half tick the percent runs 0 to 1 and SwapValue exchanges the endpoints
 * until the total duration passes.
 */
using UnityEngine;

public abstract class AnimationEffect
{
	protected AnimationControl _ani;

	protected float _elapsed;
	protected float _duration;
	protected float _delay;
	protected float _value;
	protected float _tick;
	protected float _tickElapsed;
	
	bool _isDelayEnd = false;

	bool _isEnd = false;

	protected abstract void EndFunction();
	protected abstract void SetValue(float percent);
	protected abstract void SwapValue();

	public AnimationEffect(AnimationControl ani, float duration, float value, float delay, float tick)
	{
		_ani = ani;
		_duration = duration;
		_value = value;
		_delay = delay;
		_tick = tick;
	}

	public void Enter()
	{
		_tickElapsed = 0f;
	}

	public void Exit()
	{
		EndFunction();
	}

	public bool Update(float dt)
	{
		if (_isEnd)
			return false;

		_elapsed += dt;
		if( !_isDelayEnd && !CheckDelayEndFuncCalled() )
		{
			return false;
		}

		if ( _elapsed >= _duration + _delay) {
			// Clamping makes the final non-tick frame land exactly on percent 1.
			_elapsed = _duration + _delay;
			_isEnd = true;
		}

		float duration = _duration;
		float elapsed = _elapsed;
		float delay = _delay;
		ReCalcTimes(_tick, ref duration, ref elapsed, ref delay);

		// A zero duration applies the end state directly instead of dividing by zero.
		if (0f == duration) {
			EndFunction();
			return false;
		}

		// Duration 2, delay 1 and elapsed 2 give 0.5. With tick 0.2 the span is 0.1, so 0.05 of
		// tick time gives 0.5.
		var percent = (elapsed - delay) / duration;
		SetValue(percent);

		CheckSwapTick(dt, duration);

		return true;
	}

	// 딜레이가 끝나면 호출된 것으로 판단하며, 한번만 호출됨.
	private bool CheckDelayEndFuncCalled()
	{
		if( _elapsed < _delay )
		{
			return false;
		}
		if( !_isDelayEnd )
		{
			_isDelayEnd = true;	
			OnDelayEnd();
		}
		return true;
	}

	private void ReCalcTimes(float tick, ref float duration, ref float elapsed, ref float delay)
	{
		if (0f == tick) return;

		duration = tick * 0.5f;
		elapsed = _tickElapsed;
		delay = 0f;
	}

	private void CheckSwapTick(float dt, float duration)
	{
		if (0f == duration) return;

		// Without a tick this equals the time past the delay, so the swap happens only at
		// completion.
		_tickElapsed = (0f == _tick) ? _elapsed - _delay : _tickElapsed + dt;
		if (_tickElapsed < duration) return;

		SwapValue();
		_tickElapsed = 0f;
	}

	protected virtual float CalcPercentValue( float start, float end, float percent )
	{
		// Start 1, end 0.2 and percent 0.5 give a difference of 0.4 and a value of 0.6.
		var diff = (Mathf.Max(start, end) - Mathf.Min(start, end)) * percent;
		return start > end ? start - diff : start + diff;
	}

	public bool IsEnd()
	{
		return _isEnd;
	}

	public string GetName()
	{
		// The full type name, which AnimationEffectControl uses to allow one running effect per
		// type.
		return this.GetType().ToString();
	}

	protected virtual void OnDelayEnd()
	{
		
	}
}
