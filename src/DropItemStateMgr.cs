/*
 * Moves one drop item through its motion states. StartDropItem runs the rise and the sideways
 * drift together, and UpEnd switches from rise to fall. DropEnd either repeats the arc or, once
 * the bounce count is used up, waits a second and starts following the player. Following ends in
 * onFinished, which runs the owner's callback and then deactivates the item. Init must come first,
 * to bind the states and reset them all.
 */
using UnityEngine;
using System.Collections;

public class DropItemStateMgr : MonoBehaviour
{
	public DropItem_Up _up;
	public DropItem_Drop _drop;
	public DropItem_Move _move;
	public DropItem_FollowPlayer _followPlayer;
	
	private InGameDropItem _dropItem;
	
	private Unit _player;
	private int _bounceCount = 1;
	
	private bool _isActive;
	
	private System.Action _onFinished;
	
	public bool IsActive()
	{
		return _isActive;
	}
	
	public void SetActive( bool isActive )
	{
		_isActive = isActive;
		this.gameObject.SetActive( isActive );
	}
	
	public void Init( Unit player, InGameDropItem item, int bounceCount, System.Action onFinished )
	{
		_dropItem = item;
		_player = player;
		
		_up.Init( _dropItem );
		_drop.Init( _dropItem );
		_move.Init( _dropItem );
		_followPlayer.Init( _dropItem );
		
		_up.DeactiveState();
		_drop.DeactiveState();
		_move.DeactiveState();
		_followPlayer.DeactiveState();
		
		_bounceCount = bounceCount;
		
		_onFinished = onFinished;
		
		AnimatorWrapper.ResetAnimaion( _dropItem._animator, "box" );
	}
	
	public Unit GetPlayer()
	{
		return _player;
	}
	
	public void StartDropItem()
	{
		_up.ActiveState();
		_move.ActiveState();
	}
	
	public void UpEnd()
	{
		_up.DeactiveState();
		_drop.ActiveState();
	}
	
	public InGameDropItem.DropItemType GetDropItemType()
	{
		return _dropItem._currentType;
	}
	
	public void DropEnd()
	{
		CheckAndPlaySound();			// 이 위치에 넣으면 나머지 사운드까지 커버가능.
		
		_up.DeactiveState();
		_drop.DeactiveState();
		_move.DeactiveState();
		
		// With the count of 2 that Box and Gold pass, the first landing starts a second arc and
		// the second landing starts the follow.
		_bounceCount--;
		
		if( _bounceCount <= 0 )
			StartCoroutine( "_coFollowPlayer" );
		else
			StartDropItem();
	}
	
	void CheckAndPlaySound()
	{
		if( _dropItem._currentType != InGameDropItem.DropItemType.Box )
			return;
		
		SingletonMono<BLAudioPlayer>.Instance.PlaySound( eSoundID.Box_Drop, 1.0f );
	}
	IEnumerator _coFollowPlayer()
	{
		yield return new WaitForSeconds( 1f );
		_followPlayer.ActiveState();
	}
	
	public void onFinished()
	{
		if( _onFinished != null )
			_onFinished();
		
		DisableObj();
	}
	
	void DisableObj()
	{
		SetActive ( false );
	}
}
