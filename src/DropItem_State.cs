/*
 * Base for the drop motion states. Each subclass calls UpdateState from Update. It does nothing
 * while inactive, calls OnEnter once per activation and OnExcute every frame, and DeactiveState
 * also disables the component so Update stops.
 */
using UnityEngine;

public class DropItem_State : MonoBehaviour
{
	protected bool onEnter;
	protected bool onExit;
	protected bool activeState = false;
	
	protected InGameDropItem _item;
	
	public virtual void Init( InGameDropItem item )
	{
		this._item = item;
	}
	
	public virtual void UpdateState()
	{
		if( !activeState )
			return;
		
		if( !onEnter )
		{
			onEnter = true;
			OnEnter();
		}
		
		OnExcute();
	}
	
	protected virtual void OnEnter()
	{
		
	}
	
	protected virtual void OnExcute()
	{
		
	}
	
	protected virtual void OnExit()
	{
		
	}
	
	public virtual void ActiveState()
	{
		activeState = true;
		onEnter = false;
		onExit 	= false;
		
		this.enabled = true;
	}
	
	public virtual void DeactiveState()
	{
		activeState = false;
		this.enabled = false;
	}
}
