/*
 * Starts a gold drop with two bounces and no finish callback, through the same state manager path
 * as Box.
 */
using UnityEngine;

public class Gold : InGameDropItem
{
	public void SetInfo( Unit player )
	{
		_player = player;
		_currentType = DropItemType.Gold;
		_stateMgr.Init( _player, this, 2, null );
		
		if( !_stateMgr.IsActive() )
		_stateMgr.SetActive( true );
		
		_stateMgr.StartDropItem();
	}
	
	public bool IsActive()
	{
		return _stateMgr.IsActive();
	}
}
