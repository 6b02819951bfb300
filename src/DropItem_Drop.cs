/*
 * Falling state: pulls the item down with growing speed each frame. It stops when a short downward
 * line cast finds ground or 1.5 seconds pass, then reports DropEnd to the state manager.
 */
using UnityEngine;

public class DropItem_Drop : DropItem_State
{
	protected float _startTime;
	protected float _curSpeed;
	protected float _accSpeed;
	protected float _groundYpos;
	
	const float _maxTime	= 1.5f;
	
	protected float _dropSpeed = 1.0f; 
	
	void Update()
	{
		UpdateState();
	}
	
	bool IsEnd()
	{
		return ( IsGroundCheck() || Time.time - _startTime >= _maxTime );
	}
	
	bool IsGroundCheck()
	{
		// The line runs from half a unit above the item down to its position, so ground counts
		// only once the item has reached it.
		Vector2 rayStart = new Vector2( this.transform.position.x, this.transform.position.y );
		Vector2 rayEnd	 = rayStart;
		rayStart.y += .5f;
		
		RaycastHit2D rayCast = Physics2D.Linecast( rayStart, rayEnd, StaticFunction.GameUtils.GetGroundLayerMask() );  
		if( rayCast.collider != null )
			_groundYpos = rayCast.point.y;
		
		return ( rayCast.collider != null );
	}
	
	private void UpdatePosition( float deltaTime )
	{
		// Speed grows per frame, not per second. With drop speed 3 and 0.016 s frames, speed
		// starts at 0.048 and each frame adds 0.0128 before moving, so the first step is 0.0608.
		_curSpeed += deltaTime * _accSpeed;
		this.transform.position = new Vector3( this.transform.position.x, this.transform.position.y - _curSpeed, this.transform.position.z );
	}
	
	protected override void OnExcute()
	{
		// A zero frame time, as when time is paused, freezes the fall.
		if( Time.deltaTime == 0f )
			return;
		
		if( IsEnd() )
		{
			_item._stateMgr.DropEnd();
		}
		else
		{
			UpdatePosition( Time.deltaTime );
		}
	}
	
	protected override void OnEnter()
	{
		base.OnEnter();
		
		SingletonMono<BLAudioPlayer>.Instance.PlaySound( eSoundID.Coin_Drop, 0.3f );
	}
	
	public override void ActiveState()
	{
		base.ActiveState();
		_startTime = Time.time;
		
		_dropSpeed = Random.Range( 3f, 4.5f );
		_curSpeed = _dropSpeed * Time.deltaTime;
		_accSpeed = 0.8f;	
	}
}
