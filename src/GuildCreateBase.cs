/*
 * Serves as the shared base for the guild create and join panels. Creat shows the invite alert
 * only when the guild data holds a non-empty invite list for the user, and it keeps the callback
 * that OnMoveGuildLobby later runs, if one was given.
 */
using UnityEngine;

public class GuildCreateBase : MonoBehaviour
{
	public GameObject _noticeAlert;
	protected System.Action _onMoveGuildLobby;
	
	public virtual void Creat(System.Action onMoveGuildLobby)
	{
		SetInviteAlert();
		_onMoveGuildLobby = onMoveGuildLobby;
	}

	public virtual void Exit() { }
	public virtual void Reflash() { }
	public virtual void OnMoveGuildLobby()
	{
		if (_onMoveGuildLobby != null)
		{
			_onMoveGuildLobby();
		}
	}

	private void SetInviteAlert()
	{
		bool isShow = QueryData._Guild._guildInviteListForUserList != null && QueryData._Guild._guildInviteListForUserList.Count > 0;
		_noticeAlert.SetActive(isShow);
	}
}
