/*
 * Sets up a reward box. SetInfo hides both effects, shows the closed sprite and hands motion to
 * the state manager with two bounces and the collect callback. SetOpenItem runs when the box
 * follow state is entered: it plays a sound, then a coroutine shows the open sprite, animation and
 * open effect, and the get effect a second later.
 */
using UnityEngine;
using System.Collections;

public class Box : InGameDropItem
{
	public Sprite _box;
	public Sprite _openBox;
	
	public GameObject _openEff;
	public GameObject _getEff;
	
	public void SetInfo( Unit player, System.Action onFinshed )
	{
		_openEff.SetActive( false );
		_getEff.SetActive(false);
		_player = player;
		_currentType = DropItemType.Box;
		_stateMgr.Init( _player, this, 2, onFinshed );
		
		if( !_stateMgr.IsActive() )
			_stateMgr.SetActive( true );
		
		_renderer.sprite = _box;
		AnimatorWrapper.ResetAnimaion( _animator, "box" );
		
		_stateMgr.StartDropItem();
	}
	
	public bool IsActive()
	{
		return _stateMgr.IsActive();
	}
	
	public override void SetOpenItem()
	{
		// Stopping first restarts a sequence that is already running.
		StopCoroutine( "_coTest" );
		
		SingletonMono<BLAudioPlayer>.Instance.PlaySound( eSoundID.DropBoxOpen, 1.0f );
		
		StartCoroutine( "_coTest" );
	}
	
	IEnumerator _coTest()
	{
		_renderer.sprite = _openBox;
		
		AnimatorWrapper.Play( _animator, "box", 0, 0f, 1f);
		AnimatorWrapper.SetupSpeed( _animator, 1f );
		
		_openEff.SetActive( true );
		yield return new WaitForSeconds( 1.0f);
		_getEff.SetActive( true );
	}
}
