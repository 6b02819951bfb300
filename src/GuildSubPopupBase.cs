/*
 * Base for guild sub-popups: either Create overload stores the close callback and registers Exit
 * for the back key, and the dataModel overload leaves the model to subclasses; Exit unregisters,
 * calls back and destroys the object.
 */
using System;
using UnityEngine;

public class GuildSubPopupBase : MonoBehaviour
{
	private Action _onExit;

	public virtual void Create(Action onExit)
	{
		_onExit = onExit;
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Exit);
	}

	public virtual void Create(object dataModel, Action onExit)
	{
		_onExit = onExit;
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Exit);
	}

	public virtual void Exit()
	{
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Exit);
		if (_onExit != null)
		{
			_onExit();
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
