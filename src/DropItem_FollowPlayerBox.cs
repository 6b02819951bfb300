/*
 * Follow state for boxes. Entering it opens the item, and the pull toward the player starts only
 * after a 2 second wait, which is reset each time the state is activated.
 */
using UnityEngine;

public class DropItem_FollowPlayerBox : DropItem_FollowPlayer
{
	float _time;
	float _waitTime = 2;
	
	void Update()
	{
		UpdateState();
	}
	
	protected override void OnExcute()
	{
		_time += Time.deltaTime;
		if( _time < _waitTime )
			return;
		
		base.OnExcute();
	}
	
	bool IsTimeOut( float currentTime )
	{
		float moveTime = 0.6f;
		return currentTime >= moveTime;
	}
	
	bool IsCenter()
	{
		float dist = 0.5f;
		return Vector3.Distance( this.transform.position, _player.GetGameObject().transform.position ) <= dist;
	}
	
	protected override void OnEnter()
	{
		base.OnEnter();
		_item.SetOpenItem();
	}
	
	public override void ActiveState()
	{
		base.ActiveState();
		_time = 0f;
	}
}
