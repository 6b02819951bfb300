/*
 * Shows the ready-check screen that appears after matching: one slot per player, a countdown and a
 * ready button. Setup registers network callbacks, fills the slots and starts the timer. Server
 * messages then mark players ready, hand off to the hero selection popup, restart matching, or
 * send everyone back to the lobby, and each of those paths destroys this object through Exit. If
 * the countdown ends, a delay read from the balance table later shows a ping error and returns to
 * the lobby through the network object given to Setup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PVP;
using DataTable;
using ZeroFormatter;

public class UIPVPMatchReady : UIButtonController
{
    public List<PVPUserInfoSlot> _userList;
    public DiscountTimerNormal _discounter;
    public UIButtonToogle _readyButtonToogle;
    public UITable _table;
    public UILabel _infoText;
    Action _onAllUserLeave;
    PVPNetworkMatchBase _netWorker;
    List<PlayerInfo> _playerList;
    ExperienceHeroList _experienceHeroList;

    // Tutorial
    public Animator _startAni;

    public void Setup(PVPNetworkMatchBase netWorker, int limitSecond, List<PlayerInfo> playerList, Action onAllUserLeave)
    {
        SingletonMono<AndroidBackKeyManager>.Instance._HoldBackKey = true;

        SetInfoText();
        // Callbacks are registered before the fields they read are assigned; this works because
        // the handlers only run later, when server messages arrive.
        RegisterCallbacks();

        _netWorker = netWorker;
        _playerList = playerList;
        _onAllUserLeave = onAllUserLeave;

        _userList.ForEach(o => o.SetEmpty());
        _userList.ForEach(o => o.SetHide());

        // Slots are filled by index, so the player list must not be longer than _userList. The
        // waiting popup sorts the list by team before calling, which puts teammates in adjacent
        // slots.
        for (int i = 0; i < playerList.Count; i++)
            _userList[i].InsertReadyUserInfo(playerList[i], (eUnitName)playerList[i].delegateHeroIdx, playerList[i].name, true);

        _discounter.Setup(limitSecond);
        _discounter.StartTimer(() => OnTimeOver());

        // Asks the UITable to lay out its children again now that slot contents and visibility
        // have changed.
        _table.repositionNow = true;

        StartCoroutine("IEnum_TutorialEvent");
    }

    /// <summary>
    /// Only runs during a tutorial. It waits the length of the start animator's current state on
    /// layer 0 (a 1.5 second clip waits 1.5 seconds), then clears the screen-moving flag that
    /// OnClickReady sets.
    /// </summary>
    IEnumerator IEnum_TutorialEvent()
    {
        if (SingletonMono<TutorialManager>.Instance.IsPlaying() == false)
        {
            yield break;
        }

        AnimatorStateInfo aniState = _startAni.GetCurrentAnimatorStateInfo(0);
        float delay = aniState.length;
        yield return new WaitForSeconds(delay);

        SingletonMono<TutorialManager>.Instance.IsScreenMoving = false;
    }

    void SetInfoText()
    {
        string modeText = string.Empty;

        // Modes not listed leave the label empty.
        switch (UIBattleInfoPvp._PvPModeIndex)
        {
            case eBattleModeType.Warrior_Hall_League_Main:
            case eBattleModeType.Warrior_Hall_League_AttDef:
            case eBattleModeType.Warrior_Hall_League_Domin:
                modeText = DataString.GetUIString("Leaguematch_Matcing_Info");
                break;

            case eBattleModeType.Arena_DeathMatch:
                modeText = DataString.GetUIString("Deathmatch_Matcing_Info");
                break;

            case eBattleModeType.Arena_TagMatch:
                modeText = DataString.GetUIString("Tagmatch_Matcing_Info");
                break;

            case eBattleModeType.Warrior_Hall_FreeMatch_Main:
            case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
            case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
            case eBattleModeType.Warrior_Hall_Friendship_Random:
                {
                    // Both values are read from the team match rule table each time; a win reward
                    // of 0 with a non-zero lose reward still gets the tip text.
                    var valWin = GameData.GetTable<PvpTeamMatchRule>().GetValue(PvpTeamMatchRule.eTeamMatchRule.Pvp_Free_Match_Reward_Win);
                    var valLose = GameData.GetTable<PvpTeamMatchRule>().GetValue(PvpTeamMatchRule.eTeamMatchRule.Pvp_Free_Match_Reward_Lose);

                    // 승리 보상, 패배 보상 모두 0이면 보상 없음 치환 문구
                    if (valWin == 0 && valLose == 0)
                    {
                        modeText = DataString.GetUIString("freematch_reward_coin_no");
                    }
                    else
                    {
                        modeText = DataString.GetUIString("Pvp_FreeMatch_Tip_Cbt");
                    }
                }
                break;
        }

        _infoText.text = modeText;
    }

    /// <summary>
    /// Disables the ready button and delays the failure by the TeamMatch_Socket_ReadyTime balance
    /// value in seconds. If this object is destroyed first, for example by the hero selection
    /// handler, Unity drops the pending Invoke.
    /// </summary>
    void OnTimeOver()
    {
        float serverDelayTime = GameData.GetBalanceTableValueByFloat("TeamMatch_Socket_ReadyTime");
        _readyButtonToogle.Setup(false);
        Invoke("MatchReadyLimitTimeOverError", serverDelayTime);
    }

    /// <summary>
    /// Destroys this screen and releases the back key before sending the network object back to the
    /// lobby.
    /// </summary>
    void MatchReadyLimitTimeOverError()
    {
        BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Connecting_PingOver"), (bResult) => { });
        Exit();
        SingletonMono<AndroidBackKeyManager>.Instance._HoldBackKey = false;
        _netWorker.OnMoveMatchMainLobby();
    }

    public void UserReady(long wID)
    {
        // Matches on the slot player's uID; the ready-message handler passes the index it receives
        // as wID.
        var findUser = _userList.Find(o => o._playerInfo.uID == wID);
        findUser.SetReady();
    }

    public void OnClickReady()
    {
        // Finds the local player's slot by comparing each slot's auth index with the logged-in
        // member's. It marks that slot ready locally, tells the server, then disables the button
        // so ready is sent only once.
        var slot = _userList.Find(o => (long)o._playerInfo.authIndex == QueryData._HeroInfo._MemberInfo.auth_idx);
        slot.SetReady();

        SingletonMono<NetWorker>.Instance.CN_MatchingReady();
        _readyButtonToogle.Setup(false);

        // 튜토리얼 이벤트
        SingletonMono<TutorialManager>.Instance.IsScreenMoving = true;
    }

    void OnSelectHeroTime()
    {
        // When hero selection starts, o carries the time limit in seconds. This screen is
        // destroyed first, then the popup is built from the players relevant to the local player.
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnSelectHeroTime, (o) =>
        {
            Exit();
            uint limitTime = (uint)o;
            // 본인의 팀원만
            var mine = _playerList.Find(finder => (long)finder.authIndex == QueryData._HeroInfo._MemberInfo.auth_idx);
            var resultList = GetPlayerList(mine);
            // 방장이 최상단으로 리스트 정렬
            var orderedList = resultList.OrderByDescending(x => x.uID == _netWorker._RoomMasterUID);
            List<PlayerInfo> list = new List<PlayerInfo>();
            foreach (var item in orderedList)
                list.Add(item);

            CreateHeroSelectPop(_experienceHeroList, list, (int)limitTime);
        });
    }

    /// <summary>
    /// League and free/friendship modes return players whose team equals mine; for example, six
    /// players split 3/3 yield three, including mine. Death match and tag match return _playerList
    /// itself, not a copy. Any other mode returns an empty list.
    /// </summary>
    List<PlayerInfo> GetPlayerList(PlayerInfo mine)
    {
        // 방에 본인만 있는 후발대기실에서 넘어왔을 때(랜덤, 난투) - 전체 플레이어 리스트 필요
        // 방에 다른 유저가 있는 후발대기실에서 넘어왔을 때(던파, 친선전) - 본인 진형의 플레이어 리스트 필요
        List<PlayerInfo> resultList = new List<PlayerInfo>();

        switch (UIBattleInfoPvp._PvPModeIndex)
        {
            case eBattleModeType.Warrior_Hall_League_Main:
            case eBattleModeType.Warrior_Hall_League_AttDef:
            case eBattleModeType.Warrior_Hall_League_Domin:
            case eBattleModeType.Warrior_Hall_FreeMatch_Main:
            case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
            case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
            case eBattleModeType.Warrior_Hall_Friendship_Random:
                {
                    resultList = _playerList.FindAll(finder => finder.team == mine.team);
                }
                break;

            case eBattleModeType.Arena_DeathMatch:
                {
                    resultList = _playerList;
                }
                break;

            case eBattleModeType.Arena_TagMatch:
                {
                    resultList = _playerList;
                }
                break;
        }

        return resultList;
    }

    void OnExperienceHeroList()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnExperienceHeroList, (o) =>
        {
            // The stored list is handed to the hero selection popup later, and its free hero usage
            // count is passed on to the network layer.
            _experienceHeroList = (ExperienceHeroList)o;
            // 10월 개편) 튜토리얼 판에서 다른 게임모드에 참여했을 땐 UI에서 체험영웅버튼 지워주기
            SingletonMono<NetWorker>.Instance.SetFreeHeroUseCount((int)_experienceHeroList.byFreeHeroUsingCount);

            for (int i = 0; i < _experienceHeroList.arrHeroStamp.Length; i++)
            {
            }
        });
    }

    void OnSnMatchingReStart()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMatchingReStart, (o) =>
        {
            // SC_MatchingReStart로 만들어지는 팝업을 띄우고 선택한 값을 CN_MatchingReStart로 서버에 다시 전송
            // 이전 전투매칭판으로 복귀하면 그대로  SC_MatchingReady를 PvPNetworkManager에서 받음
            uint time = (uint)o;
            // Clears the player list, then the network object's rematch action opens a new waiting
            // popup with the remaining time, and this screen is destroyed.
            _playerList.Clear();
            _netWorker._OnReMatching((int)time);
            Exit();
        });
    }

    void OnMoveLobbyAllUserLeave()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMoveMatchLobby, (o) =>
        {
            // Releases the back key, shows the all-users-left dialog, then runs the leave action
            // given to Setup, such as the network object's lobby return.
            SingletonMono<AndroidBackKeyManager>.Instance._HoldBackKey = false;
            Exit();
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Pvp_Room_AllUser_Leave"), (bYes) => { });
            if (_onAllUserLeave != null) _onAllUserLeave();
        });
    }

    void OnMatchingReady()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMatchingReady, (o) =>
        {
            // The server sends a ushort, which is widened to long and compared against slot uIDs
            // in UserReady.
            ushort authIndex = (ushort)o;
            UserReady(authIndex);
        });
    }

    /// <summary>
    /// These are registered after the waiting popup has removed its own callbacks, because its
    /// CreateMatchReady calls Exit before creating this screen. OnMoveMatchLobby is a name both
    /// screens use.
    /// </summary>
    void RegisterCallbacks()
    {
        OnSelectHeroTime();
        OnExperienceHeroList();
        OnMoveLobbyAllUserLeave();
        OnMatchingReady();
        OnSnMatchingReStart();
    }

    void CreateHeroSelectPop(ExperienceHeroList experienceHeroList, List<PlayerInfo> playerInfoList, int remainSec)
    {
        // The hero selection popup goes under the main UI parent rather than a popup layer. It
        // receives the same network object and leave action this screen was given.
        GameObject pop = BLUtils.CreateGameObjectWithParent(UIManager._Instance._UIParent, ConstValues.ResName._resPVPMatchingHeroSelectPop);
        UIPvpMatchHeroSelectLobbyManager script = pop.GetComponent<UIPvpMatchHeroSelectLobbyManager>();
        script.Setup(_netWorker, UIBattleInfoPvp._PvPModeIndex, playerInfoList, experienceHeroList, remainSec, _onAllUserLeave);

        eTopMenuStyle style = eTopMenuStyle.Battle;

        // The chat style is MainLobby only when the target scene is the main lobby, otherwise
        // Battle; chat is then anchored for hero selection.
        if (SingletonMono<SceneLoader>.Instance.GetTargetScene() == eBLSceneName.main_lobby)
            style = eTopMenuStyle.MainLobby;

        UIManager._Instance.ChattingActvice(
            UIManager._Instance.IsChatSystemUse(
                style
            ),
            SingletonMono<SceneLoader>.Instance.GetTargetScene(),
            eBLChatTargetAnchor.FreeBattle_HeroSelect
        );
    }

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, so code after Exit in the same handler
    /// still runs.
    /// </summary>
    public void Exit()
    {
        Destroy(gameObject);
    }
}
