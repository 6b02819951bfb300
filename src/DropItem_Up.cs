/*
 * Rising state: starts with a lift per frame of 3 to 4 times the frame time, and loses a fifth of
 * the frame time each frame. At 0.016 s frames, a lift of 0.048 lasts about 15 frames before
 * OnExit hands over to the fall.
 */
using UnityEngine;

public class DropItem_Up : DropItem_State
{
	private float _upSpeed;
	private float _curSpeed;
	
	void Update()
	{
		UpdateState();
	}
	
	protected override void OnExcute()
	{
		base.OnExcute();
		
		if( Time.deltaTime == 0f )
			return;
		
		_curSpeed -= Time.deltaTime / 5f;
		
		if( _curSpeed <= 0f )
		{
			_curSpeed = 0f;
			OnExit();
		}
		else 
			this.transform.position = new Vector3( this.transform.position.x, this.transform.position.y + _curSpeed, this.transform.position.z );
	}
	
	protected override void OnExit()
	{
		base.OnExit();
		_item._stateMgr.UpEnd();
	}
	
	public override void ActiveState()
	{
		base.ActiveState();
		
		_upSpeed = Random.Range( 3f, 4f );
		_curSpeed = _upSpeed * Time.deltaTime;
	}
}
