/// <summary>
/// Dissolves the guild only when at most one member remains. On success it clears guild buffs,
/// confirms, tears down guild chat and UI, and loads the main lobby.
/// </summary>
public class GuildMgtWithDrawPopup : GuildPopBase
{
	public void OnClickWithDraw()
	{
		if (QueryData._Guild._guildMemberInfoList.Count > 1)
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_dismantling_notice_2"));
			return;
		}
		Network.ServerControl._RealServer.GuildDissolution(delegate(string o)
		{
			QueryData._Guild.ClearGuildBuff();
			string szMsg = DataString.GetUIString("guild_gong_dismantling");
			BLUtils.CreateDialoguePopConfirm(szMsg, delegate(bool onClick)
			{
				this.Exit();
				UIManager._Instance.ReleaseGuildChattig();
				UIManager._Instance.EventGuildMessage(string.Empty, szMsg);
				UIManager._Instance.ReleaseAll();
				SceneLoader.LoadScene(eBLSceneName.main_lobby);
			});
		}, QueryData._Guild._guildInfo.guild_no);
	}
}
