/*
 * Shows one recommended guild and handles joining. SetupModel stores the guild data and the join
 * callback, and fills the labels, the emblem, and two toggles set from join_type and open_type.
 * OnClickJoin refuses closed or full guilds with a popup. It then joins directly when join_type is
 * 1, or otherwise sends a join request. The info button opens a guild info popup on layer 2.
 */
using PacketModel;
using System;
using UnityEngine;

public class GuildRecommendModel : UIButtonController
{
    public UILabel _level;

    public UILabel _peopleInfo;

    public UILabel _name;

    public GuildEmblem _embliem;

    public UIButtonToogle _toogleJoinType;

    public UIButtonToogle _toogleJoinControll;

    private GuildRecommandList _guildInfo;

    private Action _onJoinGuild;

    public void SetLeftSide()
    {
        var box = transform.GetComponent<BoxCollider2D>();
        // x becomes minus half the BoxCollider2D width, so a width of 400 gives −200, and z is set
        // to 1. The component must be on the same object.
        transform.localPosition = new Vector3(-box.size.x / 2f, transform.localPosition.y, 1);
    }
    public void SetupModel(GuildRecommandList data, Action onJoinGuild)
    {
        _onJoinGuild = onJoinGuild;
        _guildInfo = data;
        _name.text = _guildInfo.name;

        _level.text = BLUtils.GetLevelString(_guildInfo.level);

        _toogleJoinType.Setup(_guildInfo.join_type == 1, null);
        _peopleInfo.text = string.Format("{0}/{1}", _guildInfo.now_member_cnt, _guildInfo.Guild_Member_Count);
        _embliem.SetEmblem(_guildInfo.color_idx, _guildInfo.emblem_idx, _guildInfo.bg_idx);
        _toogleJoinControll.Setup(_guildInfo.open_type == 1, null);
    }

    public void OnClickJoin()
    {
        // An open_type of 0 blocks joining before any server call.
        if(_guildInfo.open_type == 0)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_login_secret_null"));
            return;
        }

        // A guild counts as full when its member count equals Guild_Member_Count.
        if(_guildInfo.now_member_cnt == _guildInfo.Guild_Member_Count)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_login_popup_notice_1"));
            return;
        }

        if (_guildInfo.join_type == 1) //즉시가입
        {
            DirectJoin();
        }
        else //일반가입
        {
            ComfirmJoin();
        }
    }

    // 즉시 가입
    private void DirectJoin()
    {
        Network.ServerControl._RealServer.GuildJoinDirect(result =>
        {
            // After a direct join, the guild name is saved and a confirmation appears. The lobby
            // callback runs, and the join message is posted under the player's nickname, only when
            // that confirmation is dismissed.
            GuildHelper.SaveGuildWithDrawNotice(_guildInfo.name);

            var uiString = DataString.GetUIString("guild_login_popup_notice_6", "<>value<>", _guildInfo.name);
            BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_1,
                                            uiString,
                                            DataString.GetUIString("Dialogue_Confirm"),
                                            click =>
                                            {
                                                if(_onJoinGuild != null)
                                                    _onJoinGuild();

                                                UIManager._Instance.EventGuildMessage(QueryData._HeroInfo._MemberInfo.nickname, uiString);
                                            });
            
        }, _guildInfo.guild_no);
    }

    // 가입 신청
    private void ComfirmJoin()
    {
        Network.ServerControl._RealServer.GuildJoinRequest(result =>
        {
            // After the request is sent, only this row's join toggle is switched off.
            _toogleJoinControll.Setup(false, null);

            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_joining_require", "<>value<>", _guildInfo.name));
        }, _guildInfo.guild_no);
    }

    public void OnClickGuildInfo()
    {
        ShowGuildInfo();
    }

    private void ShowGuildInfo()
    {
        // The popup object is created under the layer 2 popup parent and given this row's guild
        // data.
        var package = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2), ConstValues.Guild._uI_Pop_Guild_Info);
        GuildInfoPopup popup = package.GetComponent<GuildInfoPopup>();
        popup.Setup(_guildInfo);
    }
}
