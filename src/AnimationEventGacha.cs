/*
 * Passes an animation event's string to _OnEventCommand, and does nothing when no handler is set.
 */
using UnityEngine;
using System;

public class AnimationEventGacha : MonoBehaviour
{
	public Action<string> _OnEventCommand;

	public void OnAnimaionEvent(string eventCommand)
	{
		if( null != _OnEventCommand ){
			_OnEventCommand(eventCommand);
		}
	}
}
