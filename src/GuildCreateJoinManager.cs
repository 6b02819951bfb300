/*
 * Switches between the create, invite and recommend panels. Each tab handler acts only when its
 * tab becomes checked, and it opens its panel with MoveGuildLobby, so a finished panel enters the
 * guild through UIManager. Exit also removes the back-key handler.
 */
using UnityEngine;

public class GuildCreateJoinManager : UIBaseModel
{
	public GuildCreat _guildCreate;
	public GuildInvite _guildInvite;
	public GuildRecommend _guildRecommend;

	public void OnTabCreate(bool inChecked)
	{
		if (inChecked)
		{
			_guildCreate.Creat(MoveGuildLobby);
		}
	}

	public void OnTabJoin(bool inChecked)
	{
		if (inChecked)
		{
			_guildInvite.Creat(MoveGuildLobby);
		}
	}

	public void OnTabRecommend(bool inChecked)
	{
		if (inChecked)
		{
			_guildRecommend.Creat(MoveGuildLobby);
		}
	}

	public override void Exit()
	{
		base.Exit();
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnPopUpBack);
	}

	public void MoveGuildLobby()
	{
		UIManager._Instance.EnterGuild();
	}
}
