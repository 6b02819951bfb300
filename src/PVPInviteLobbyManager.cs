/*
 * Controls the invite lobby scene. The static StartInviteLobby stores the room-master flag, the
 * battle mode and the calling user's index, then shows a loading popup. Start later reads those
 * statics, adds the lobby component for the mode, and passes it the model and two callbacks. The
 * callbacks link lobby network events to the invite tab: the local player's team info turns on the
 * tabs and builds the grids, and later events change invite states. Tab and refresh handlers do
 * nothing until the local player's info has arrived.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVPInviteLobbyManager : UIBaseModel
{
    public PVPInviteLobbyModel _model;
    public PVPTabInviteListManager _invitePlayerManager;
    public List<GameObject> _tabInitList;

    /// <summary>
    /// Added in Start; only the two free-match and two league modes create one, and other modes
    /// leave it unset.
    /// </summary>
    PVPInviteLobbyBase _manager;
    PVP.PlayerInfo _mineInfo;
    public static eBattleModeType _BattleMode{ get;set;}
    /// <summary>
    /// Static so the loading popup, made before this lobby exists, can be destroyed from Exit or
    /// from a later StartInviteLobby.
    /// </summary>
    public static GameObject _quickMatchingPopup;

    /// <summary>
    /// Written by StartInviteLobby and read by the next Start.
    /// </summary>
    static bool _isRoomMaster;
    void Start()
    {
        _mineInfo = null;
        if (_manager != null)
        {
            // Any lobby component from earlier is destroyed before a new one is added.
            _manager.Destroy();
        }

        switch (_BattleMode)
        {
            case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
            case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
                _manager = this.gameObject.AddComponent<PVPInviteLobbyFreeMatch>();
                break;
            case eBattleModeType.Warrior_Hall_League_AttDef:
            case eBattleModeType.Warrior_Hall_League_Domin:
                _manager = this.gameObject.AddComponent<PVPInviteLobbyLeagueMatch>();
                break;
        }

        // The tabs stay hidden until ActiveInvitePlayerTab receives the local player's info.
        _tabInitList.ForEach((o) => o.SetActive(false));
        SetTopMenu();
        _manager.SetModel(_BattleMode, _model);
        _manager.Setup(_isRoomMaster, ActiveInvitePlayerTab, UpdateInviteList);
        Create();

        SetBtnPopUpBackReplace(Exit);

        // Requests rune info and ignores the result.
        Network.ServerControl._RealServer.RuneInfo((result) => { });


        BLUtils.SetGameObjectActive(UIManager._Instance._LoadingScreen._offset, false);
        BLUtils.SetGameObjectActive(UIManager._Instance._normalLoading._gagueLoadingInfoStyleOffset, false);
        BLUtils.SetGameObjectActive(UIManager._Instance._normalLoading._textLoadingInfoStyleOffset, false);
    }

    public override void Exit()
    {
        // The loading popup is cleared first, then the base exit runs, and the match network is
        // closed last.
        ClearQuickMatchingPopup();
        base.Exit();
        _manager.CloseNetWork();
    }

    protected override void MoveLobby(bool powered = false)
    {
        UIPopUpStack.BackOrExitProc();
    }

    public static void StartInviteLobby(bool isRoomMaster, int callUserAuthIndex, eBattleModeType battleModeType)
    {
        PVPNetworkMatchBase._CallUserAuthIndex = callUserAuthIndex;
        UIBattleInfoPvp._PvPModeIndex = battleModeType;
        _isRoomMaster = isRoomMaster;
        _BattleMode = battleModeType;
        CreateQuickMatchingPop();
    }

    static void CreateQuickMatchingPop()
    {
        ClearQuickMatchingPopup();
        _quickMatchingPopup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.ResName._resPVPEnterMatchingPop);
        UIPopupControl comp = _quickMatchingPopup.GetComponent<UIPopupControl>();
        // The mode description comes from the content title table, keyed by the enum's numeric
        // value.
        string modeDesc = DataString._BaseString.GetString(eStringTableName.String_Content_Title, (int)_BattleMode);
        comp.SetPoweredMsgPop(DataString.GetUIString("freematch_invite_loading", new string[] { "<>value<>", modeDesc }));
    }

    public static void ClearQuickMatchingPopup()
    {
        GameObject.DestroyImmediate(_quickMatchingPopup);
    }

    void SetTopMenu()
    {
        SetBattleModeType(_BattleMode);
        SetContentTitle();
        SetTopMenuStyle();
    }

    void ActiveInvitePlayerTab(PVP.PlayerInfo playerInfo)
    {
        // Only the local player's own team info enables the tabs and builds the invite grids.
        if ((long)playerInfo.authIndex == QueryData._HeroInfo._MemberInfo.auth_idx)
        {
            _mineInfo = playerInfo;
            _tabInitList.ForEach((o) => o.SetActive(true));
            _invitePlayerManager.CreateInviteGrides();
        }
    }

    void UpdateInviteList(PVP.PlayerInfo playerInfo, InviteState state)
    {
        _invitePlayerManager.UpdataInviteList((long)playerInfo.authIndex, state);
    }

    bool IsLeague()
    {
        // Counts Warrior_Hall_League_Main as league too, on top of the two league variants.
        return _BattleMode == eBattleModeType.Warrior_Hall_League_AttDef || _BattleMode == eBattleModeType.Warrior_Hall_League_Domin || _BattleMode == eBattleModeType.Warrior_Hall_League_Main;
    }

    public void OnTab(bool bChecked, eInviteLobbyTabType type)
    {
        if (_mineInfo == null)
            return;

        if (bChecked)
        {
            _invitePlayerManager.SetupInviteList(type, _mineInfo.tier, IsLeague(),_model._userInfoes, _BattleMode);
        }
    }

    public void OnClickMatchStart()
    {
        _manager.OnClickMatchStart();
    }

    public void OnClickReflashInviteList()
    {
        if (_mineInfo == null)
            return;
        _invitePlayerManager.OnClickReflashFriend();
    }

    public void OnClickSeasonRanking()
    {
        _manager.OnClickSeasonRanking();
    }

    public void OnClickNowRanking()
    {
        _manager.OnClickNowRanking();
    }
}
