/// <summary>
/// Color effect whose frames ignore percent and show the start color, which SwapValue trades with
/// the end color every half tick, so skeletons flip between the two colors.
/// </summary>
public class AnimationEffectBlink : AnimationEffectColor
{
	public AnimationEffectBlink( AnimationControl ani, float duration, UnityEngine.Color endColor, float delay, float tick )
	: base( ani, duration, endColor, delay, tick )
    {
    }
	
    public AnimationEffectBlink( AnimationControl ani, float duration, UnityEngine.Color startColor, UnityEngine.Color endColor, float delay, float tick ) 
	: base( ani, duration, startColor, endColor, delay, tick )
    {
    }
	
    protected override void SetValue( float percent) 
	{
	    float r = _startColor.r;
	    float g = _startColor.g;
	    float b = _startColor.b;
	    float a = _startColor.a;
        _ani.SetColor(new UnityEngine.Color(r, g, b, a));
	}
}
