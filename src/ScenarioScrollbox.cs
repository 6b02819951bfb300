/*
 * Scrolls a text label from a start marker to past an end marker with an NGUI TweenPosition, then
 * runs the caller's callback when the tween finishes. While pressed, the tween duration drops to a
 * fifth, from 16 to 3.2 seconds. Release sets it back to 16.
 */
using UnityEngine;
using System;

public class ScenarioScrollbox : MonoBehaviour
{
	public UILabel _labelText;
	public GameObject _scrollStartPos;
	public GameObject _scrollEndPos;
	
	Action _callback;
	
	TweenPosition _tween;

	const float scrollSpeed = 16.0f;

	bool _press = false;

	public void SetActive(bool active)
	{
		this.gameObject.SetActive(active);
	}

	public void RunScroll(string text, Action callback)
	{
		_callback = callback;
		
		gameObject.SetActive(true);

		_labelText.text = text;

		Vector2 printedSize = _labelText.printedSize;
		
		// The target is the end marker raised by the printed height of the text, so a taller text
		// travels further.
		Vector3 destPosition = _scrollEndPos.transform.localPosition + new Vector3(0, printedSize.y);
		
		TweenPosition tween = TweenPosition.Begin(_labelText.gameObject, TweenSpeed(), destPosition, false);
		
		tween.from = _scrollStartPos.transform.localPosition;
		tween.ignoreTimeScale = false;
		
		// The finish handler is added only while the list is empty, so repeated runs on the same
		// tween do not stack it. Each run replaces _callback instead.
		if(0 == tween.onFinished.Count)
			tween.AddOnFinished(new EventDelegate.Callback(Callback));
		
		_tween = tween;
	}

	void Callback()
	{
		if(null != _callback)
			_callback();
	}

	public void OnPress()
	{
		_press = true;

		if(null != _tween)
		{
			_tween.duration = TweenSpeed();
		}
	}

	public void OnRelease()
	{
		_press = false;

		if(null != _tween)
		{
			_tween.duration = TweenSpeed();
		}
	}

	float TweenSpeed()
	{
		if(_press)
		{
			return scrollSpeed * 0.2f;
		}
		else
		{
			return scrollSpeed;
		}
	}
}
