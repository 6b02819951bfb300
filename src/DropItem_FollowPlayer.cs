/*
 * Final state: pulls the item toward a point 0.6 above the player. It ends through onFinished when
 * the item comes within 0.6 of the player's own position, or after 0.7 seconds.
 */
using UnityEngine;

public class DropItem_FollowPlayer : DropItem_State
{
	protected float _maxTime;
	protected float _moveSpeed;
	protected Unit 	_player;
	protected float _currentWaitTime;
	
	protected Vector3 _playerFixedOffset = new Vector3( 0f, 0.6f, 0f );
	
	const float _returnDistance	= 0.6f;
	
	private bool _isFinished;
	
	void Update()
	{
		UpdateState();
	}
	
	protected override void OnExcute()
	{
		base.OnExcute();
		
		if( Time.deltaTime == 0f || _isFinished )
			return;
		
		_currentWaitTime += Time.deltaTime;
		_moveSpeed += Time.deltaTime;
		
		Vector3 endPos = _player.GetGameObject().transform.position;
		Vector3 targetPos = endPos + _playerFixedOffset;
		
		Vector3 moveDir = targetPos - this.transform.position;
		// Each step covers a fraction of the remaining gap, and that fraction grows by the frame
		// time each frame, so the item closes in faster and faster.
		this.transform.position += (moveDir) * _moveSpeed;
		
		if( Vector3.Distance( this.transform.position, endPos ) <= _returnDistance )
		{
			_item._stateMgr.onFinished();
			// The flag stops later frames from calling onFinished a second time.
			_isFinished = true;
			return;
		}
		
		if( _currentWaitTime >= _maxTime )
		{
			_item._stateMgr.onFinished();
			_isFinished = true;
		}
	}
	
	public override void ActiveState()
	{
		base.ActiveState();
		SingletonMono<BLAudioPlayer>.Instance.PlaySound( eSoundID.Coin_Get, 0.2f);
		
		_player = _item._stateMgr.GetPlayer();
		_moveSpeed = 0;
		_currentWaitTime = 0f;
		_maxTime = 0.7f;
		_isFinished = false;
	}
}
