/*
 * Restarts the alpha tween from its beginning every time the object is enabled.
 */
using DataTable;
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class UI_Loading_AutoTween : MonoBehaviour
{
	public TweenAlpha _tween;
	void OnEnable()
	{
		_tween.ResetToBeginning();
		_tween.enabled = true;
		_tween.PlayForward();
	}
}
