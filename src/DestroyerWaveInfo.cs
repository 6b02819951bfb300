/*
 * Shows the wave number and counts a tween up from 1 to it. It also spawns a new copy of the
 * effect under its anchor on every call.
 */
using UnityEngine;

public class DestroyerWaveInfo : MonoBehaviour 
{
	public UILabel _wave;
	public UITweenScore _tween;

	public GameObject _eff;
	public GameObject _effPos;

	public void SetLabel( int waveCount )
	{
		_wave.text = waveCount.ToString();

		_tween._from = 1;
		_tween._to = waveCount;

		_tween.PlayForward();
		
		GameObject effect = BLUtils.CopyGameObjectWithParent( _eff, _effPos );
		effect.SetActive( true );
	}
}
