/*
 * Grid row for one PVP ranking entry. SetBaseGridData receives a SubTopRanking and fills the rank,
 * face animation, rp, guild, level, nickname and tier icon. Tapping the row requests that player's
 * details from the friend system and opens the friend info popup. It passes that popup a callback
 * that runs _OnWisper when set.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIPVPSeasonRankModel : UIDataModel.UIGridBaseItem
{
    public List<GameObject> _rankIcon;
    public UILabel _rankLabel;
    public GameObject _faceAniOffset;
    public UILabel _nickName;
    public UILabel _teamLevel;
    public UILabel _guildName;
    public UILabel _rpPoint;
    public UISprite _tierIcon;
    public UILabel _vipLevel;

    /// <summary>
    /// The popups that own the grid set this to their exit method. It may stay null, which the
    /// callback checks.
    /// </summary>
    public Action _OnWisper;

    private SubTopRanking _info;
    private UIFaceAniManager _faceAnimanager = new UIFaceAniManager();

    public override long SetBaseGridData(System.Object data)
    {
        base.SetBaseGridData(data);

        return Setup(data as SubTopRanking);
    }

    //---------------------------------------------------------------------------------------

    private long Setup(SubTopRanking data)
    {
        _info = data;

        SetRank(data.rank);
        _faceAnimanager.Setup(_faceAniOffset, (eUnitName)data.delegate_hero_index);
        _rpPoint.text = string.Format("{0}", data.rp);
        // A guild name equal to "0" is shown as an empty label.
        _guildName.text = data.guild_name.Equals("0") == false ? GuildHelper.GetDisplayGuildName(data.guild_name, _guildName) : string.Empty;
        _teamLevel.text = BLUtils.GetLevelString(data.level);
        _nickName.text = data.nickname;
        BLUtils.SetTierIcon(data.rank_grade, _tierIcon);
        return 0;
    }

    private void SetRank(int rank)
    {
        _rankIcon.ForEach(obj => obj.SetActive(false));
        // Ranks 1 and 2 select icons 0 and 1, and every other rank, including 0, uses icon 2, so
        // _rankIcon needs at least three entries. For example, rank 5 shows icon 2 next to the
        // number.
        var iconRankCount = 2;
        var iconRank = iconRankCount;
        if (rank >= 1 && rank <= 2)
        {
            iconRank = rank - 1;
        }

        BLUtils.SetLabelText(_rankLabel, BLUtils.SetCommaString(rank));
        _rankIcon[iconRank].SetActive(true);
    }

    //-------------------------------------------------------------------------------------
    //유저정보 보기
    public void OnClickPlayerInfo()
    {
        FriendControll._Instance._FriendSystem.RequestAnotherInfo(_info.auth_idx, _info.server_idx, AnotherUserInfoProtocolCallBack);
    }

    private void AnotherUserInfoProtocolCallBack(PacketModel.MemberInfo anotherMemberInfo, PacketModel.RankingInfos rankingInfos,
        PacketModel.AnotherMemberHeroInfo heroInfo)
    {
        UIManager._Instance.ShowFriendUserInfoPop(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), anotherMemberInfo, rankingInfos,
        heroInfo, false, () => { if(_OnWisper != null) _OnWisper(); });
    }
}
