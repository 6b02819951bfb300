/*
 * Handles the current player leaving the guild. After the server confirms, local guild state and
 * guild buffs are cleared, notices are adjusted, and once the player confirms the message, guild
 * chat and all UI are released and the main lobby is loaded.
 */
using UnityEngine;

public class GuildMgtMemberWithDrawPopup : GuildSubPopupBase
{
    public void OnClickWithDraw()
    {
        // Read before the request, so the number passed to SetNeedGuildJoinNotice doesn't depend
        // on guild data after WithDraw runs.
        var backupGuildNo = QueryData._Guild._guildInfo.guild_no;
        Network.ServerControl._RealServer.GuildWithdraw((o) => 
        {
            QueryData._Guild.WithDraw();
            Exit();
            GuildHelper.IgnoreGuildWithDrawNotice();
            GuildHelper.SetNeedGuildJoinNotice(backupGuildNo);
            QueryData._Guild.ClearGuildBuff();
            string szMsg = DataString.GetUIString("guild_station_member_notice_4");
            // The scene change waits for the player to close the confirmation dialogue.
            BLUtils.CreateDialoguePopConfirm(szMsg, (onClick) => {
                UIManager._Instance.ReleaseGuildChattig();
                UIManager._Instance.EventGuildMessage(string.Empty, szMsg);
                UIManager._Instance.ReleaseAll();
                SceneLoader.LoadScene(eBLSceneName.main_lobby);
            });
        }, QueryData._Guild._guildInfo.guild_no);
    }
}
