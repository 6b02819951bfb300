/*
 * Shows one guild invitation with its name, invite date, level, members and emblem, and handles
 * accept, refuse and info. Accepting checks the member count, then calls the server with the guild
 * number and the invite index. Refusing calls the server and then hands the invite to the cancel
 * callback, which leaves removing the row to the owner.
 */
using PacketModel;
using System;
using UnityEngine;

public class GulidInviteModel : UIButtonController
{
    public UILabel _level;

    public UILabel _peopleInfo;

    public UILabel _inviteDate;

    public UILabel _name;

    public GuildEmblem _embliem;

    private GuildInviteListForUser _guildInfo;

    private Action _onInviteAccept;

    private Action<GuildInviteListForUser> _onInviteCancel;

    public void SetupModel(GuildInviteListForUser data, Action onInviteAccept, Action<GuildInviteListForUser> onInviteCancel)
    {
        _onInviteAccept = onInviteAccept;
        _onInviteCancel = onInviteCancel;
        _guildInfo = data;
        _name.text = _guildInfo.name;
        _inviteDate.text = _guildInfo.invite_date;
        _level.text = BLUtils.GetLevelString(_guildInfo.level);
        _peopleInfo.text = string.Format("{0}/{1}", _guildInfo.now_member_cnt, _guildInfo.Guild_Member_Count);
        _embliem.SetEmblem(_guildInfo.color_idx, _guildInfo.emblem_idx, _guildInfo.bg_idx);
    }

    public void OnClickInviteAccept()
    {
        // Full means the member count equals Guild_Member_Count. In that case no server call is
        // made.
        if (_guildInfo.now_member_cnt == _guildInfo.Guild_Member_Count)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_login_popup_notice_1"));
            return;
        }

        Network.ServerControl._RealServer.GuildJoinInviteAccept(result =>
        {
            var uiString = DataString.GetUIString("guild_login_popup_notice_6", "<>value<>", _guildInfo.name);
            // The accept callback runs only after this confirmation is dismissed. The guild
            // message is posted with an empty sender name.
            BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_1,
                                            uiString,
                                            DataString.GetUIString("Dialogue_Confirm"),
                                            click =>
                                            {
                                                if(_onInviteAccept != null)
                                                    _onInviteAccept();

                                                UIManager._Instance.EventGuildMessage(string.Empty, uiString);
                                            });
        }, _guildInfo.guild_no, _guildInfo.invite_idx);
    }

    /// <summary>
    /// 길드 초대 거절함
    /// 바로 리스트에서 삭제하지 않고, _onInviteCancel 을 호출 해줄 뿐...
    /// 삭제는 액션에 맡김
    /// </summary>
    public void OnClickInviteCancel()
    {
        // Only invite_idx is sent to refuse the invitation.
        Network.ServerControl._RealServer.GuildJoinInviteRefuse(result =>
        {
            // The callback runs only after the server reply, so the row stays visible until then.
            if (_onInviteCancel != null)
                _onInviteCancel(_guildInfo);
            
        }, _guildInfo.invite_idx);
    }

    public void OnClickGuildInfo()
    {
        ShowGuildInfo();
    }

    private void ShowGuildInfo()
    {
        // Opens the guild info popup on layer 2 with this invitation's data.
        var package = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2), ConstValues.Guild._uI_Pop_Guild_Info);
        GuildInfoPopup popup = package.GetComponent<GuildInfoPopup>();
        popup.Setup(_guildInfo);
    }
}
