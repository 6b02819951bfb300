/*
 * Confirms removal of one guild member. Create must receive a GuildMemberInfoList, which fills the
 * member's name, level, contribution, grade, login time and face animation. OnClickKick asks the
 * server to banish that member, then closes the popup and announces the result.
 */
using System;
using UnityEngine;

public class GuildMgtKickMemberPopup : GuildSubPopupBase
{
    public UILabel _name, _lv, _infoText, _contribution;
    public GameObject _faceAni;
    public GuildMemberGrade _memberGrade;
    public GuildLoginTimeModel _loginTime;

    PacketModel.GuildMemberInfoList _memberInfo;
    UIFaceAniManager _faceAniManager = new UIFaceAniManager();

    public void OnClickKick()
    {
        Network.ServerControl._RealServer.GuildBanish((o) =>
        {
            // The field is still readable after Exit, so the notice and system command below can
            // use the member's nickname and auth_idx.
            Exit();
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_member_notice_7","<>value<>", _memberInfo.nickname));
            UIManager._Instance.SendGuildBanishSystemCmd(_memberInfo.auth_idx.ToString());
        },QueryData._Guild._guildInfo.guild_no,_memberInfo.auth_idx);
    }

    /// <summary>
    /// The data model must be a GuildMemberInfoList; any other type leaves _memberInfo null and
    /// SetupBaseUI reads its fields.
    /// </summary>
    public override void Create(object dataModel, Action onExit)
    {
        base.Create(dataModel, onExit);
        _memberInfo = dataModel as PacketModel.GuildMemberInfoList;
        SetupBaseUI();
    }

    void SetupBaseUI()
    {
        _name.text = _memberInfo.nickname;
        _lv.text = BLUtils.GetLevelString(_memberInfo.level);
        _infoText.text = DataString.GetUIString("guild_station_member_notice_6", "<>value1<>", _memberInfo.nickname);
        _contribution.text = GuildHelper.GetContribution(_memberInfo.total_contribution);
        // Grade and hero come from raw numbers in the packet, cast directly to their enums.
        _memberGrade.Set((eGuildMemberGrade)_memberInfo.permission_idx);
        _loginTime.Set(_memberInfo.last_update_play_time);
        _faceAniManager.Setup(_faceAni, (eUnitName)_memberInfo.delegate_hero_idx);
    }
}
