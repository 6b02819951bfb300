/*
 * Runs the invite lobby for league battle modes on top of PVPInviteLobbyBase. Setup empties the
 * cached PVP rank lists, reads the current league season info, stores the two callbacks from the
 * caller, clears the slots, creates a PVPNetworkTeamMatch and wires its event delegates. Events
 * from the network then drive the screen. Team info places a player in the first free slot and
 * marks them entered in the invite list. Remove-user empties that slot and marks the player idle
 * again. Master info decides who is room master, then updates the start button and ranking buttons
 * and may show the new-season popup. Before asking the server to start a match, the start button
 * checks whether the local player can still gain weekly and daily RP.
 */
using System;
using UnityEngine;

public class PVPInviteLobbyLeagueMatch : PVPInviteLobbyBase
{
    /// <summary>
    /// Recreated by every SetNetWorker call; each Action method assigns one of its delegates, so
    /// SetCallbackAction must run after it exists.
    /// </summary>
    protected PVPNetworkTeamMatch _netWorker;
    /// <summary>
    /// Read once in Setup; the title and the new-season popup use its now_season_idx.
    /// </summary>
    PacketModel.LeagueSeasonTimeInfo _seasonTimeInfo;

    protected override void SetNetWorker(bool isRoomMaster)
    {
        _netWorker = new PVPNetworkTeamMatch();
        // The readiness callback passed to Setup is empty, so nothing runs here when it fires.
        _netWorker.Setup(() => { }, isRoomMaster);
    }

    public override void Setup(bool isRoomMaster, Action<PVP.PlayerInfo> onTeamnfo, Action<PVP.PlayerInfo, InviteState> updateInviteList)
    {
        // The friend, guild and overall rank caches are emptied so no rank data from an earlier
        // query stays.
        if (QueryData._Pvp._pvpMatchFriendRankList != null && QueryData._Pvp._pvpMatchFriendRankList.Count > 0)
            QueryData._Pvp._pvpMatchFriendRankList.Clear();

        if (QueryData._Pvp._pvpMatchGuildRankList != null && QueryData._Pvp._pvpMatchGuildRankList.Count > 0)
            QueryData._Pvp._pvpMatchGuildRankList.Clear();

        if (QueryData._Pvp._rankList != null && QueryData._Pvp._rankList.Count > 0)
            QueryData._Pvp._rankList.Clear();

        // Always the Warrior_Hall_League_Main season, whichever league variant is being played.
        _seasonTimeInfo = QueryData._Pvp.GetLeagueSeasonTimeInfo(eBattleModeType.Warrior_Hall_League_Main);

        _onUpdateInviteList = updateInviteList;

        _onTeamnfo = onTeamnfo;
        _UImodel.HideStartButton();
        // Runs after _seasonTimeInfo is set, because the title shows its season index.
        SetTitle();
        CreateUserEmptySlot();
        SetNetWorker(isRoomMaster);
        SetCallbackAction();
        // The Android back key closes the match network connection.
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(this.CloseNetWork);
    }

    public override void CloseNetWork()
    {
        _netWorker.CloseNet();
    }

    protected override void OnAllUserLeave()
    {
        UIManager._Instance.SetPVPChatingInviteLobbyAnchor(PVPInviteLobbyStatus.Lobby);
        CreateUserEmptySlot();
        // SetCallbackAction runs after the base reset, so the league handlers replace any handlers
        // that the reset assigned.
        _netWorker.SetBaseCallbacks();
        SetCallbackAction();
    }

    protected override void SetTitle()
    {
        // The "<>value<>" placeholder in the title string is replaced with the season index, for
        // example 7 becomes "7".
        _UImodel._title.text = DataString.GetUIString("league_lobby_title_1", new string[] { "<>value<>", _seasonTimeInfo.now_season_idx.ToString() });
    }

    void CreateUserEmptySlot()
    {
        _UImodel._userInfoes.ForEach(o => o._info.SetEmpty());
    }

    protected override PVPNetworkMatchBase GetNetWorker()
    {
        return _netWorker;
    }

    protected override void SetCallbackAction()
    {
        ActionOnTeamInfo();
        ActionMapInfo();
        ActionMasterInfo();
        ActionMapSettingInfo();
        ActionRemoveUser();
        ActionOnMatchingStartForJoinPlayer();
        ActionOnRematching();
    }

    protected virtual void SetNewSeasonInfo()
    {
        // The popup appears only when BLUtils.IsShowNowSeason accepts this season index.
        if (!BLUtils.IsShowNowSeason(_seasonTimeInfo.now_season_idx))
            return;

        GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.PopsNames._newSeasonPop);
        UIPVPNewSeasonPop comp = go.GetComponent<UIPVPNewSeasonPop>();
        PVP.PlayerInfo mine = GetMinePlayerInfo();
        // The previous-season and current-season RP values are cast to int for the popup.
        comp.Setup((int)mine.beforeSeasonRP, (int)mine.currentSeasonRP, _seasonTimeInfo.now_season_idx, mine.name);
    }

    PVP.PlayerInfo GetMinePlayerInfo()
    {
        // Finds the slot whose player auth index equals the local member's auth_idx.
        var value = _UImodel._userInfoes.Find(o => (long)o._info._playerInfo.authIndex == QueryData._HeroInfo._MemberInfo.auth_idx);
        return value._info._playerInfo;
    }

    void ActionOnTeamInfo()
    {
        // For each arrival: notify the manager (which opens the invite tab for the local player),
        // fill the first free slot, mark the player entered, then update chat.
        _netWorker._OnTeamInfo = (playerInfo) =>
        {
            _onTeamnfo.Invoke(playerInfo);
            InsertUser(playerInfo);
            _onUpdateInviteList.Invoke(playerInfo, InviteState.entered);
            EnterChatting((int)playerInfo.authIndex);
        };
    }

    void ActionMapInfo()
    {
        _netWorker._OnMapInfo = () =>
        {
            // Takes the map from the static UIBattleInfoPvp._mapIndex, not from the message.
            SetMap(UIBattleInfoPvp._mapIndex);
        };
    }

    void ActionMasterInfo()
    {
        _netWorker._OnMasterInfo = (masterID) =>
        {
            SetMaster(masterID);
        };
    }

    void ActionMapSettingInfo()
    {
        _netWorker._OnMapSettingInfo = (mapInfo) =>
        {
            SetMap((int)mapInfo.mapIndex);
        };
    }

    void SetMap(int mapIndex)
    {
        // The map's name and description keys are resolved as UI strings; the thumbnail name is
        // passed through unchanged.
        var mapInfo = GameData.GetTable<DataTable.Pvp_MapInfo>().GetData(mapIndex);
        _UImodel._mapInfo.SetMapInfo(DataString.GetUIString(mapInfo.Map_Name_String), DataString.GetUIString(mapInfo.Map_Info_desc), mapInfo.Map_Thumbnail);
    }

    void ActionRemoveUser()
    {
        _netWorker._OnRemoveUser = (userID) =>
        {
            RemoveUser(userID);
        };
    }

    void ActionOnMatchingStartForJoinPlayer()
    {
        _netWorker._OnMatchingStartForJoinPlayer = (time) =>
        {
            // All open popups are closed first, so only the matching-wait popup with the server's
            // time is left.
            UIPopup.Instance.DestoryPopChilds();
            CreateMatchingWaitingPopup(true, time);
        };
    }

    void ActionOnRematching()
    {
        _netWorker._OnReMatching = (time) =>
        {
            UIPopup.Instance.DestoryPopChilds();
            // A rematch also shows a notice that a ready user left, then reopens the waiting
            // popup.
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("BHM_UI_Ready_User_Out"));
            CreateMatchingWaitingPopup(true, time);
        };
    }

    void SetMaster(int masterID)
    {
        // The local player is master when their own match UID equals masterID; the UID is stored
        // even when the UI update below is skipped.
        _netWorker._IsRoomMaster = SingletonMono<PVP.NetWorker>.Instance._Match._MyUID == masterID;
        _netWorker._RoomMasterUID = masterID;
        // With no slots, or no slot yet holding the master's UID, the slots and buttons stay as
        // they are.
        if (_UImodel._userInfoes == null || _UImodel._userInfoes.Count == 0)
            return;

        var userInfo = _UImodel._userInfoes.Find(o => o._info._playerInfo.uID == _netWorker._RoomMasterUID);
        if (userInfo == null)
            return;

        // Every flag is cleared before one is set, so exactly one slot shows as master.
        _UImodel._userInfoes.ForEach(o => o._info.SetRoomMaster(false));
        userInfo._info.SetRoomMaster(true);

        SingletonMono<TutorialManager>.Instance.IsScreenMoving = false;

        // The start button is shown in both cases; its toggle reflects whether the local player is
        // master.
        _UImodel.SetMatchingStartButton(_netWorker._IsRoomMaster);
        SetRankingButton();
        // Runs each time master info reaches this point, so the new-season check can repeat.
        SetNewSeasonInfo();
    }

    protected virtual void SetRankingButton()
    {
        // The league lobby always shows both ranking buttons; derived classes may override this.
        _UImodel.SetRankingButton(true);
    }

    protected virtual void EnterChatting(int auth_idx)
    {
        if (QueryData._HeroInfo._MemberInfo.auth_idx != auth_idx)
            return;
        // Only the local player's own entry sets the chat message type, and it always uses
        // Warrior_Hall_FreeMatch_AttDef.
        UIManager._Instance.SetPVPMessageType(eBattleModeType.Warrior_Hall_FreeMatch_AttDef);
    }

    protected virtual bool IsShowTier()
    {
        return true;
    }

    void InsertUser(PVP.PlayerInfo playerInfo)
    {
        // Fills the first empty slot in list order; if every slot is taken, the player is not
        // placed.
        for (int i = 0; i < _UImodel._userInfoes.Count; i++)
        {
            var slot = _UImodel._userInfoes[i];
            if (!slot._info._InSlot)
            {
                slot._info.InsertLobbyUserInfo(playerInfo, slot._slotNo, (eUnitName)playerInfo.delegateHeroIdx, playerInfo.name, IsShowTier());
                break;
            }
        }
    }

    /// <summary>
    /// Empties the first occupied slot with a matching uID; if none matches, nothing changes.
    /// </summary>
    void RemoveUser(int uid)
    {
        for (int i = 0; i < _UImodel._userInfoes.Count; i++)
        {
            var slot = _UImodel._userInfoes[i];
            if (slot._info._InSlot && uid == slot._info._playerInfo.uID)
            {
                // Called before SetEmpty so the callback receives the slot's player info while the
                // slot is still filled.
                _onUpdateInviteList.Invoke(slot._info._playerInfo, InviteState.idle);
                slot._info.SetEmpty();
                break;
            }
        }
    }

    void CreateCantGainPointWarnning(eGainCoinFullType popType)
    {
        GameObject popInstance = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.PopsNames._cantGainPointPop);
        UIPVPGainCoinFullInfo comp = popInstance.GetComponent<UIPVPGainCoinFullInfo>();
        comp.Setup(popType, (isOk) => 
        {
            // Confirming the warning starts the match anyway; declining does nothing.
            if (isOk)
                RoomMasterMatchStart();
        });
    }

    bool IsGainPoint()
    {
        PVP.PlayerInfo user = GetMinePlayerInfo();
        // True only while both counters are below their caps: weekly 900/1000 with daily 50/50
        // gives false.
        return user.weeklyRP < user.weeklyMaxRP && user.dailyRP < user.dailyMaxRP;
    }

    protected void RoomMasterMatchStart()
    {
        if (_netWorker._IsRoomMaster)
        {
            // A master closes all popups, shows a waiting popup with no time (false, 0) and sends
            // the start request; anyone else only gets a notice.
            UIPopup.Instance.DestoryPopChilds();
            CreateMatchingWaitingPopup(false, 0);
            _netWorker.CQ_MatchingStart();
        }
        else
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("freematch_roby_btn_play_not"));
        }
    }

    public override void OnClickMatchStart()
    {
        // When this rule value is 0 the flag is true and the match starts without any cap warning.
        bool isShowWinningWarning = GameData.GetTable<DataTable.PvpTeamMatchRule>().GetValue(DataTable.PvpTeamMatchRule.eTeamMatchRule.HeroCoin_Reward_Max_PopUp_On_Off) == 0;
        if (IsGainPoint() || isShowWinningWarning)
        {
            RoomMasterMatchStart();
        }
        else
        {
            var user = GetMinePlayerInfo();
            // Weekly is checked first, so when both caps are reached the weekly warning is the one
            // shown.
            if (user.weeklyRP >= user.weeklyMaxRP)
            {
                CreateCantGainPointWarnning(eGainCoinFullType.weekend);
                return;
            }
            
            if (user.dailyRP >= user.dailyMaxRP)
            {
                CreateCantGainPointWarnning(eGainCoinFullType.daily);
                return;
            }
        }
    }

    public override void OnClickNowRanking()
    {
        GameObject comp = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.PopsNames._seasonRankingLobbyPop);
        UIPVPSeasonRankPop rankComp = comp.GetComponent<UIPVPSeasonRankPop>();
        // The ranking popup is created hidden and shown only once the ranking request answers; the
        // result value is ignored.
        comp.SetActive(false);
        Network.ServerControl._AuthServer.PVPRankingInfo((result) => 
        {
            comp.SetActive(true);
            rankComp.Setup();
        },RankingBase.GetPvpType(_battleModeType));
    }

    public override void OnClickSeasonRanking()
    {
        Network.ServerControl._RealServer.BeforeSeasonTopRank(QueryData._HeroInfo._MemberInfo.auth_idx, QueryData._HeroInfo._MemberInfo.server_idx, (result) =>
        {
            // An empty or null previous-season list shows a notice instead of the ranking popup.
            if (QueryData._Pvp._leagueBeforeSeasonTopRank == null || QueryData._Pvp._leagueBeforeSeasonTopRank.Count == 0)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("League_Before_Season_Empty_Noti"));
                return;
            }

            GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.PopsNames._seasonBeforRankinPop);
            UIPVPBeforeSeasonRankPop comp = go.GetComponent<UIPVPBeforeSeasonRankPop>();
            comp.Setup(eBattleModeType.Warrior_Hall_League_Main);
        });
    }
}
