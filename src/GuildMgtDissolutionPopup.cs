/*
 * Dissolves the guild when the player is its only member. After the server confirms, it clears
 * guild buffs, resets the withdraw notice flag and closes the popup. Confirming the resulting
 * message then releases guild chat, sends a guild message, releases all UI and loads the main
 * lobby.
 */
using Network;
using PacketModel;
using DataTable;

public class GuildMgtDissolutionPopup : GuildPopBase
{
    public void OnClickWithDraw()
    {
        // A list with more than one member blocks dissolution, while a count of 0 or 1 lets the
        // request through.
        if (1 < QueryData._Guild._guildMemberInfoList.Count)
        {
            // 멤버가 1명일때만	
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_dismantling_notice_2"));
        }
        else
        {
            ServerControl._RealServer.GuildDissolution((string onResult) =>
            {
                // 정보 리셋
                QueryData._Guild.ClearGuildBuff();

                // 가입 허가 무시 플래그 리셋
                GuildHelper.IgnoreGuildWithDrawNotice();

                // 팝업 닫기
                this.Exit();

                // 길드 탈퇴 팝업
                string popMsg = DataString.GetUIString("guild_gong_dismantling");
                // The callback ignores which button was pressed, so any answer leads back to the
                // main lobby.
                BLUtils.CreateDialoguePopConfirm( popMsg ,(bool onClick) =>
                {
                    // 길드채팅 릴리즈
                    UIManager._Instance.ReleaseGuildChattig();

                    // 멤버에게 길드 메시지
                    UIManager._Instance.EventGuildMessage(string.Empty, popMsg);

                    // 로비로 전환
                    UIManager._Instance.ReleaseAll();
                    SceneLoader.LoadScene(eBLSceneName.main_lobby);
                });                

            }, QueryData._Guild._guildInfo.guild_no);
        }
    }
}
