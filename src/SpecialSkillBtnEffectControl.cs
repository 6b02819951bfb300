/*
 * Plays the special skill button effect through alpha, rotation and scale tweens. It holds off a
 * turn-off request while the scale tween is running, unless the battle has ended.
 */
using UnityEngine;

public class SpecialSkillBtnEffectControl : MonoBehaviour 
{
	public TweenAlpha 	_alpha;
	public TweenScale 	_scale;
	public TweenRotation	_rotation;

	bool 				_isPlaying;

	public void Play( bool isActive )
	{
		if( !isActive && IsPlaying() )
			return;
		
		this.gameObject.SetActive( isActive );
		if( !isActive )
		{
			_isPlaying = false;
			return;
		}
			
		BLUtils.PlayTween( _alpha );
		BLUtils.PlayTween( _rotation );
		
		if( BLUtils.PlayTween( _scale ) )
		{
			_isPlaying = true;
			// Clearing first keeps only one finish handler on the tween.
			_scale.ClearOnFinished();
			_scale.SetOnFinished( delegate {
				_isPlaying = false;
			});
		}
	}

	bool IsPlaying()
	{
		return ( _isPlaying && !SingletonScene<BattleManager>.Instance.IsEndBattle() );
	}
}
