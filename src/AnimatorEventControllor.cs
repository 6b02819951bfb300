/*
 * Receives animator events: it hides or destroys objects, or passes end, int and string events to
 * callbacks set by other code. Each callback is skipped when it is not set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AnimatorEventControllor : MonoBehaviour 
{
	public Action _OnCallback { get; set; }
	public Action<int> _OnCallEvent { get; set; }
	public Action<string> _OnCallEventString { get; set; }

	public GameObject targetObject;

	public void DisableObject()
	{
		// Hides targetObject when one is set, and otherwise hides this object.
		if( targetObject != null )
		{
			targetObject.SetActive( false );
		}else
		{
			gameObject.SetActive( false );
		}
	}

	public void DestoryObject()
	{
		if( null != _OnCallback )
		{
			_OnCallback();
		}
		// The callback runs first. Destruction waits until the end of the frame, and then removes
		// both this object and targetObject.
		StartCoroutine(DestroyAfterFrame(gameObject) );
	}

	public IEnumerator DestroyAfterFrame(GameObject go)
	{
		yield return new WaitForEndOfFrame();
		Destroy( go );
		Destroy( targetObject );
	}

	public void AnimationEnd()
	{
		if( null != _OnCallback )
		{
			_OnCallback();
		}
	}

	public void CallEvent( int eventId )
	{
		if( null != _OnCallEvent )
		{
			_OnCallEvent( eventId );
		}
	}

	public void CallEventToString( string eventId )
	{
		if( null != _OnCallEventString )
		{
			_OnCallEventString( eventId );
		}
	}
}
