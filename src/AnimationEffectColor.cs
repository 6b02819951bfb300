/*
 * Lerps the color of every registered skeleton between two colors and ends at the fixed end color,
 * even after ping-pong swaps have exchanged the endpoints. Without a start color, the start is
 * read from the control when the delay ends.
 */
using UnityEngine;

public class AnimationEffectColor : AnimationEffect
{
	protected Color _startColor;
	protected Color _endColor;
	protected Color _fixedEndColor;
	
	/// <summary>
	/// Set only by the constructor without a start color.
	/// </summary>
	private bool _useCurrColor = false;
	
	public AnimationEffectColor( AnimationControl ani, float duration, Color endColor, float delay, float tick)
	: base( ani, duration, 0f, delay, tick )
	{
		_useCurrColor = true;
		_endColor = endColor;
		_fixedEndColor = endColor;
	}
	
	public AnimationEffectColor(AnimationControl ani, float duration, Color startColor, Color endColor, float delay, float tick )
	: base( ani, duration, 0f, delay, tick )
	{
		_startColor = startColor;
		_endColor = endColor;
		_fixedEndColor = endColor;
	}

	protected override void EndFunction()
	{
		_ani.SetColor( GetEndColor() );
	}

	protected override void SetValue(float percent)
	{
		float r = (float)CalcPercentValue( this._startColor.r, _endColor.r, percent);
		float g = (float)CalcPercentValue( this._startColor.g, _endColor.g, percent);
		float b = (float)CalcPercentValue( this._startColor.b, _endColor.b, percent);
		float a = (float)CalcPercentValue( this._startColor.a, _endColor.a, percent);
		_ani.SetColor(new Color(r, g, b, a));
	}

	protected override void SwapValue()
	{
		var temp = _startColor;
		_startColor = _endColor;
		_endColor = temp;
	}
	
	protected virtual Color GetEndColor()
	{
		return _fixedEndColor;
	}
	
	/// <summary>
	/// Reading here rather than in the constructor picks up color changes made during the delay.
	/// </summary>
	protected override void OnDelayEnd() 
	{
		if( _useCurrColor == false )
		{
			return;
		}
		
		_startColor = _ani.GetColor();
	}
}
