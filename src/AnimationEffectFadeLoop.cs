/*
 * Lerps the alpha of every registered skeleton and ping-pongs between the two alphas each half
 * tick. Fixed copies keep the original endpoints, because swaps exchange the working values.
 */
using UnityEngine;

public class AnimationEffectFadeLoop : AnimationEffect
{
	float _startAlpha;
	float _endAlpha;
	
	protected float _fixedStartAlpha;
	protected float _fixedEndAlpha;
	
	public AnimationEffectFadeLoop( AnimationControl ani, float duration, float startAlpha, float endAlpha, float delay, float tick ) 
	: base( ani, duration, endAlpha, delay, tick )
	{
		_startAlpha = startAlpha;
		_endAlpha = endAlpha;
		
		_fixedEndAlpha = endAlpha;
		_fixedStartAlpha = startAlpha;
	}

	protected override void EndFunction()
	{
		_ani.SetAlphaAll(GetEndAlpha());
	}

	protected override void SetValue(float percent)
	{
		_ani.SetAlphaAll( CalcPercentValue( _startAlpha, _endAlpha, percent) );
	}
	
	protected override void SwapValue()
	{
		var temp = _startAlpha;
		_startAlpha = _endAlpha;
		_endAlpha = temp;
	}
	
	/// <summary>
	/// Without an override the effect finishes at its start alpha.
	/// </summary>
	protected virtual float GetEndAlpha()
	{
		return _fixedStartAlpha;
	}
}
