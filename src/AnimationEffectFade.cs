/// <summary>
/// One-shot fade with zero tick: alpha runs once from start to end and finishes at the end alpha.
/// </summary>
public class AnimationEffectFade : AnimationEffectFadeLoop
{
	public AnimationEffectFade( AnimationControl ani, float duration, float startAlpha, float endAlpha, float delay) 
	: base( ani, duration, startAlpha, endAlpha, delay, 0f)
	{
	}
	
	protected override float GetEndAlpha()
	{
		return _fixedEndAlpha;
	}
}
