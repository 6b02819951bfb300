/*
 * Shows one row of a PVP lobby's invite list. It fills the labels, the hero face and the tier from
 * a FriendPvpList packet record and tracks the row's InviteState. SetData keeps the caller's
 * PVPInvitePlayerInfo object by reference, so SetState and SetOffLine write the new state back
 * into that shared object. Each Invite entry pairs a state with a GameObject, and showing a state
 * activates only the entries that match it. Moving to the waiting state starts a timer; when it
 * runs out, a message is shown and the row goes back to idle. Moving to entered, or calling
 * StopInvite, stops the timer.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Per-row data handed over by the grid; after SetData the row itself changes _state, and that
/// change is visible to whoever holds this object.
/// </summary>
public class PVPInvitePlayerInfo
{
    public int _tier;
    public Action<PVPInvitePlayerModel> _onClick;
    public long _uniqueIndex;
    public InviteState _state;
    public PacketModel.FriendPvpList _inviteInfo;
    public eBattleModeType _modeType;
}

public class PVPInvitePlayerModel : UIDataModel.UIGridBaseItem
{
    [System.Serializable]
    public struct Invite
    {
        public InviteState _inviteState;
        public GameObject _target;
    }

    /// <summary>
    /// An entry's _target is active only while the row's state equals its _inviteState, so several
    /// targets can be shown for one state.
    /// </summary>
    public List<Invite> _inviteList;
    public UILabel _level;
    public UILabel _nickName; 
    public UILabel _guildName;
    public UIHeroFaceAnimation _heroFace;
    public PVPInvitePlayerInfo _invitePlayerInfo;
    public DiscountTimerNormal _inviteTimer;
    public PVPLeagueTierModel _tierModel;
    public GameObject _vipOffset;
    public UILabel _vipLevle;
    /// <summary>
    /// SetOffLine treats element 0 as the online marker and element 1 as the offline marker.
    /// </summary>
    public List<GameObject> _friendConnectionStatusObj;


    /// <summary>
    /// Passed to the invite timer's Setup each time the row enters the waiting state.
    /// </summary>
    float _waitTime = 60f;
    Action<PVPInvitePlayerModel> _onClick;

    /// <summary>
    /// The grid passes an untyped object that is expected to be a PVPInvitePlayerInfo; the index
    /// returned identifies the row.
    /// </summary>
    public override long SetBaseGridData(object data)
    {
        base.SetBaseGridData(data);
        return SetData(data as PVPInvitePlayerInfo);
    }

    public long SetData(PVPInvitePlayerInfo info)
    {
        _onClick = info._onClick;
        _invitePlayerInfo = info;
        BLUtils.SetLabelText(_level, info._inviteInfo.level.ToString());
        BLUtils.SetLabelText(_nickName, info._inviteInfo.nickname);
        _heroFace.SetHero(GameData.GetTable<DataTable.Stats>().GetData(info._inviteInfo.delegate_hero_idx).Unit_Idx, true);
        // The state objects are first shown for the incoming state; SetOffLine may then switch
        // them to offline.
        _inviteList.ForEach((o) => BLUtils.SetGameObjectActive(o._target, o._inviteState == _invitePlayerInfo._state));

        // For an offline player this also sets info._state to offline, so CanInvite then returns
        // false.
        SetOffLine(info._inviteInfo);

        _tierModel.SetTierWithPoint(info._tier, info._inviteInfo.rp_point);

        // The tier widget is shown only for the two league battle modes; every other mode hides
        // it.
        bool isLeague = info._modeType == eBattleModeType.Warrior_Hall_League_AttDef || info._modeType == eBattleModeType.Warrior_Hall_League_Domin;
        _tierModel.SetActive(isLeague);
        _guildName.text = GuildHelper.GetDisplayGuildName(info._inviteInfo.guild_name, _guildName);

        return info._uniqueIndex;
    }

    void SetOffLine(PacketModel.FriendPvpList info)
    {
        // An onlinecheck of 0 means offline here, so isActive is true for an offline player.
        bool isActive = info.onlinecheck == 0;
        if (isActive)
        {
            _inviteList.ForEach((o) => BLUtils.SetGameObjectActive(o._target, o._inviteState == InviteState.offline));
            // The offline state is stored so CanInvite rejects the row until UpdateStatus resets
            // it.
            _invitePlayerInfo._state = InviteState.offline;
        }

        if (_friendConnectionStatusObj != null && _friendConnectionStatusObj.Count > 0)
        {
            BLUtils.SetGameObjectActive(_friendConnectionStatusObj[0], isActive == false);
            BLUtils.SetGameObjectActive(_friendConnectionStatusObj[1], isActive);
        }
            

    }

    void SetVip(int vipLevel)
    {
        _vipOffset.SetActive(vipLevel > 0);
        _vipLevle.text = string.Format("{0}", vipLevel);
    }


    /// <summary>
    /// Level and hero face are always refreshed. The stored packet and the state are replaced only
    /// when the row is idle or offline, so a waiting or entered row keeps its state and timer. It
    /// resets to idle and then re-checks online status, so an offline player ends up offline and an
    /// online one ends up idle.
    /// </summary>
    public void UpdateStatus(PacketModel.FriendPvpList info)
    {
        BLUtils.SetLabelText(_level, info.level.ToString());
        _heroFace.SetHero(GameData.GetTable<DataTable.Stats>().GetData(info.delegate_hero_idx).Unit_Idx, true);
        if (_invitePlayerInfo._state == InviteState.idle || _invitePlayerInfo._state == InviteState.offline)
        {
            _invitePlayerInfo._inviteInfo = info;
            SetState(InviteState.idle);
            SetOffLine(info);
        }
    }

    public void SetState(InviteState state)
    {
        _invitePlayerInfo._state = state;
        // Same visibility rule as in SetData, applied to the newly stored state.
        _inviteList.ForEach((o) => BLUtils.SetGameObjectActive(o._target, o._inviteState == _invitePlayerInfo._state));

        SetInviteState();
        SetEnteredState();
    }

    void SetInviteState()
    {
        if (_invitePlayerInfo._state == InviteState.wating)
        {
            // The running timer is stopped before Setup so that each new wait starts again from
            // the full _waitTime.
            _inviteTimer.StopTimeCoroutine();
            _inviteTimer.Setup(_waitTime);
            // If the timer expires without a change of state, InvokeEnterFail reports the failure
            // and resets the row.
            _inviteTimer.StartTimer(() => InvokeEnterFail());
        }
    }

    void SetEnteredState()
    {
        if (_invitePlayerInfo._state == InviteState.entered)
        {
            _inviteTimer.StopTimeCoroutine();
        }
    }

    public void StopInvite()
    {
        // The timer is stopped here because SetState(idle) itself stops nothing.
        _inviteTimer.StopTimeCoroutine();
        SetState(InviteState.idle);
    }

    void InvokeEnterFail()
    {
        // The nickname is joined directly to the UI string, with no separator between them.
        string errorMessage = string.Format("{0}{1}", _invitePlayerInfo._inviteInfo.nickname, DataString.GetUIString("freematch_invite_message_3"));
        BLUtils.CreateDialoguePopInstance(errorMessage);
        SetState(InviteState.idle);
    }

    public bool CanInvite()
    {
        // Offline, waiting and entered rows all return false.
        return _invitePlayerInfo._state == InviteState.idle;
    }

    public bool IsOffLine()
    {
        // Reads the packet's online flag directly rather than the row's _state.
        return _invitePlayerInfo._inviteInfo.onlinecheck == 0;
    }

    public void OnClickRequest()
    {
        // The callback from PVPInvitePlayerInfo receives this row.
        if(_onClick != null)
        {
            _onClick(this);
        }
    }

    public void OnClickPlayerInfo()
    {
        // Asks for the player's profile by auth index; the reply opens the friend info popup on
        // layer 1 through the callback below.
        FriendControll._Instance._FriendSystem.RequestAnotherInfo(_invitePlayerInfo._inviteInfo.auth_idx, AnotherUserInfoProtocolCallBack);
    }

    void AnotherUserInfoProtocolCallBack(PacketModel.MemberInfo anotherMemberInfo, PacketModel.RankingInfos rankingInfos, PacketModel.AnotherMemberHeroInfo heroInfo)
    {
        UIManager._Instance.ShowFriendUserInfoPop(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), anotherMemberInfo, rankingInfos, heroInfo, false);
    }
}
