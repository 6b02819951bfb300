/*
 * Wave counter panel. SetWaveInfo shows it with the total written as "/max", for example "/10",
 * and UpdateWaveInfo writes the current wave beside it.
 */
using UnityEngine;

public class PVEWaveInfo : MonoBehaviour 
{
	public UILabel _curWave;
	public UILabel _maxWave;

	public void Show()
	{
		BLUtils.SetGameObjectActive( this.gameObject, true );
	}

	public void Hide()
	{
		BLUtils.SetGameObjectActive( this.gameObject, false );
	}

	public void SetWaveInfo(  int max )
	{
		Show ();
		BLUtils.SetLabelText( _maxWave , string.Format( "/{0}", max ) );
	}

	public void UpdateWaveInfo( int cur )
	{
		BLUtils.SetLabelText( _curWave , cur.ToString() );
	}
}
