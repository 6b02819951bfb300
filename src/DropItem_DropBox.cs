/*
 * Falling state with acceleration 3 instead of 0.8. The base call must run first, because it sets
 * 0.8.
 */
using UnityEngine;

public class DropItem_DropBox : DropItem_Drop
{
	public override void ActiveState()
	{
		base.ActiveState();
		_accSpeed = 3f;
	}
}
