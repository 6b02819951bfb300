/*
 * Base for guild popups: Create registers Exit for the Android back key and blocks guild lobby
 * movement; Exit unregisters it, runs the callback, destroys the popup and allows movement again.
 */
using System;
using UnityEngine;

public class GuildPopBase : MonoBehaviour
{
	private Action _onExit;

	public virtual void Create(Action onExit)
	{
		_onExit = onExit;
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Exit);
		UIManager._Instance.SetGuildLobbyMove(false);
	}

	public virtual void Exit()
	{
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Exit);
		if (_onExit != null)
		{
			_onExit();
		}
		UnityEngine.Object.Destroy(base.gameObject);
		UIManager._Instance.SetGuildLobbyMove(true);
	}
}
