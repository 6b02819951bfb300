/*
 * Shows the matching wait popup: a mode icon, elapsed and expected wait times, and a cancel
 * button. Setup registers network callbacks and records each name so Exit can remove them. It
 * starts the timer at once for a direct start, otherwise it waits for the match start message.
 * Team info and leave messages keep _readyPlayerList current until the ready-start message hands
 * that list to a new ready screen. Most failures and the all-users-left message close the popup
 * and route the network object back to the lobby.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PVP;
using UnityEngine;
using DataTable;

public class UIPopPvpMatchWaiting : UIButtonController
{
    [Serializable]
    public struct BattleModeTypeSpriteInfo
    {
        public eBattleModeType _type;
        public GameObject _gameobject;
    }

    public List<BattleModeTypeSpriteInfo> _modeSprList;
    public Animator _animator;
    public UILabel _matchTime;
    public UILabel _matchWaitTime;
    public UIButtonToogle _buttonToogle;

    PVPNetworkMatchBase _netWorker;
    Action _onAllUserLeave;
    int _passSecond;
    /// <summary>
    /// Names registered by this popup, so that ClearNetCallback removes only these on exit.
    /// </summary>
    List<CallbackName> _callbackList = new List<CallbackName>();
    /// <summary>
    /// Players gathered from team info messages; this same instance is handed to the ready screen.
    /// </summary>
    List<PlayerInfo> _readyPlayerList = new List<PlayerInfo>();

    /// <summary>
    /// Seconds to wait before re-enabling the cancel button after the server refuses a cancel with
    /// _cantCancleCode.
    /// </summary>
    float _cancleActiveTimeWhenError = 2;
    int _cantCancleCode = 9502722;   // 사용자가 참여중인 상태일 때에는 초기화를 할 수 없습니다.

    public void Setup(PVPNetworkMatchBase netWorker, Action onAllUserLeave, bool isDirectStart, int matchRemainSec)
    {
        SingletonMono<AndroidBackKeyManager>.Instance._HoldBackKey = true;

        _buttonToogle.Setup(false);
        _netWorker = netWorker;
        _onAllUserLeave = onAllUserLeave;
        _matchTime.text = string.Empty;
        _matchWaitTime.text = string.Empty;
        _callbackList.Clear();

        RegisterCallbacks();
        SetModeSprite();

        // isDirectStart true, as on the rematch path, starts the timer at once with
        // matchRemainSec. Otherwise the animation stops and cancel stays disabled until a start or
        // away-join message arrives.
        if (isDirectStart == true)
        {
            StartMatchTimer(matchRemainSec);
        }
        else
        {
            AnimatorWrapper.Stop(_animator);
        }
    }

    void SetModeSprite()
    {
        // Activates only the entries whose type equals the current PvP mode; if none match, no
        // icon is shown.
        _modeSprList.ForEach(o => o._gameobject.SetActive(o._type == UIBattleInfoPvp._PvPModeIndex));
    }

    void StartMatchTimer(int waitSeconde)
    {
        _buttonToogle.Setup(true);
        AnimatorWrapper.Play(_animator, "play", 0, 0f, 1f);
        
        // The direct UpdatePassTime call shows whatever _passSecond already holds. The reset to 0
        // then makes the repeating calls show 0, 1, 2 and so on, once per second.
        SetMatchWaitTime(waitSeconde);
        UpdatePassTime();

        _passSecond = 0;

        InvokeRepeating("UpdatePassTime", 0, 1);
    }

    void SetMatchWaitTime(int waitSeconde)
    {
        _matchWaitTime.text = BLUtils.SecMinSecToString(waitSeconde);
    }

    void UpdatePassTime()
    {
        _matchTime.text = BLUtils.SecMinSecToString(_passSecond);
        _passSecond++;
    }

    public void OnClickCancel()
    {
        CQ_MatchingCancel();
    }

    void RegisterCallbacks()
    {
        OnMatchStart();
        OnMatchCancel();
        OnAwayJoin();
        OnMatchStartFail();
        OnMatchStartFailOnlyRoomMaster();
        OnTeamInfo();
        OnMatchingReadyStart();
        OnMoveLobbyAllUserLeave();
        OnChangeMaster();
        OnMasterInfo();
        OnLeaveUser();
    }

    void CreateMatchReady(PVPNetworkMatchBase netWorker, int readyLimitSec, List<PlayerInfo> playerList, Action onAllUserLeave)
    {
        // Exit removes this popup's callbacks and destroys it before the ready screen registers
        // its own handlers for the same server messages.
        Exit();
        playerList.ForEach(o =>
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(string.Format("authIndex : {0} ", o.authIndex));
            builder.Append(string.Format("name : {0} ", o.name));
            builder.Append(string.Format("nDelegateHeroIdx : {0} ", o.delegateHeroIdx));
            builder.Append(string.Format("uID : {0} ", o.uID));
            builder.Append(string.Format("isAiPlayer : {0} ", o.isAiPlayer));
            builder.Append(string.Format("team : {0} ", o.team));
        });
        
        // Sorts the list in place by team, so teams 1,0,1,0 become 0,0,1,1 and the ready screen
        // fills its slots team by team. List.Sort is not stable, so order within a team may
        // change.
        playerList.Sort((x, y) => x.team.CompareTo(y.team));

        GameObject obj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.ResName._resPVPMatchingReadyPop);
        UIPVPMatchReady script = obj.GetComponent<UIPVPMatchReady>();
        script.Setup(netWorker, readyLimitSec, playerList, onAllUserLeave);
    }

    /// <summary>
    /// Releases the back key, restores the network object's base callbacks, sends it to the lobby,
    /// then removes this popup's callbacks and destroys it.
    /// </summary>
    void ErrorExit()
    {
        SingletonMono<AndroidBackKeyManager>.Instance._HoldBackKey = false;
        _netWorker.SetBaseCallbacks();
        _netWorker.OnCloseWaitingPopup();
        Exit();
    }

    void ClearNetCallback()
    {
        _callbackList.ForEach(o => SingletonMono<NetWorker>.Instance._CallbackControl.Remove(o));
    }

    void OnMatchCancel()
    {
        _callbackList.Add(CallbackName.OnMatchCancel);
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMatchCancel, (o) =>
        {
            int nExResult = (int)o;
            // The popup stays only for _cantCancleCode, and cancel comes back after
            // _cancleActiveTimeWhenError seconds; any other result, 0 included, closes through
            // ErrorExit.
            if (nExResult == _cantCancleCode)
            {
                Invoke("ActiveCancleButton", _cancleActiveTimeWhenError);
            }
            else
            {
                ErrorExit();
            }
        });
    }

    void ActiveCancleButton()
    {
        _buttonToogle.Setup(true);
    }

    void OnAwayJoin()
    {
        _callbackList.Add(CallbackName.OnAwayJoin);
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnAwayJoin, (o) =>
        {
            int nResult = (int)o;
            // A result of 0 keeps the popup and enables cancel after one second; any non-zero
            // result closes it.
            if (nResult == 0)
            {
                Invoke("ActiveCancleButton", 1);
            }
            else
            {
                ErrorExit();
            }
        });
    }

    void OnMatchStart()
    {
        _callbackList.Add(CallbackName.OnMatchingStart);
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMatchingStart, (o) =>
        {
            uint remainSec = (uint)o;
            StartMatchTimer((int)remainSec);
        });
    }

    void OnMatchStartFail()
    {
        _callbackList.Add(CallbackName.OnMatchingStartFail);
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMatchingStartFail, (o) =>
        {
            MatchingError buff = (MatchingError)o;
            
            // 다른 서버 사람이 방장으로 있을때 난투를 시도하면 오류 코드 0이 발생.
            // 그 때에는 팝업을 닫지 않고 그대로 시작해야 한다.
            bool bStayConnection = buff.nError == 0 && buff.bMyServer == false;

            // Error 0 from this server does nothing. Error 0 from another server clears the
            // gathered players and keeps the popup open. Any non-zero error shows the error dialog
            // and closes the popup.
            if (bStayConnection == true)
            {
                _readyPlayerList.Clear();
            }
            else if (buff.nError != 0)
            {
                CreateMatchingErrorPop();
            }
        });
    }

    void OnMatchStartFailOnlyRoomMaster()
    {
        _callbackList.Add(CallbackName.OnMatchingStartForRoomMaster);
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMatchingStartForRoomMaster, (o) =>
        {
            int nError = (int)o;
            // Only a non-zero code in this message shows the error dialog and closes.
            if (nError != 0)
            {
                CreateMatchingErrorPop();
            }
        });
    }

    void OnMoveLobbyAllUserLeave()
    {
        _callbackList.Add(CallbackName.OnMoveMatchLobby);
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMoveMatchLobby, (o) =>
        {
            // Exits first so this popup's callbacks are removed, then moves to the lobby, shows
            // the dialog and runs the leave action.
            Exit();
            _netWorker.OnCloseWaitingPopup();
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Pvp_Room_AllUser_Leave"), (bYes) => { });
            if (_onAllUserLeave != null) _onAllUserLeave();
        });
    }

    void OnTeamInfo()
    {
        _callbackList.Add(CallbackName.OnTeamInfo);
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnTeamInfo, (o) =>
        {
            var info = (PlayerInfo)o;
            // Inserts or replaces by authIndex, so one player keeps a single entry with the newest
            // data: two messages for authIndex 5 leave one entry holding the second.
            var mine = _readyPlayerList.Find(finder => finder.authIndex == info.authIndex);
            if (mine == null)
            {
                _readyPlayerList.Add(info);
            }
            else
            {
                for (int i = 0; i < _readyPlayerList.Count; i++)
                {
                    if (_readyPlayerList[i].authIndex == info.authIndex)
                    {
                        _readyPlayerList[i] = info;
                        break;
                    }
                }
            }
        });
    }

    void OnLeaveUser()
    {
        _callbackList.Add(CallbackName.OnRemoveUser);
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnRemoveUser, (o) =>
        {
            var info = (LeaveUserInfo)o;
            // Removal matches on uID rather than authIndex; an unknown uID leaves the list
            // unchanged.
            var mine = _readyPlayerList.Find(finder => finder.uID == info.uID);
            if (mine != null)
                _readyPlayerList.Remove(mine);
        });
    }

    void OnMatchingReadyStart()
    {
        _callbackList.Add(CallbackName.OnMatchingReadyStart);
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMatchingReadyStart, (o) =>
        {
            uint remainSec = (uint)o;
            // The remaining seconds become the ready screen's countdown, and the gathered list is
            // passed as the same instance.
            CreateMatchReady(_netWorker, (int)remainSec, _readyPlayerList, _onAllUserLeave);
        });
    }

    void OnChangeMaster()
    {
        _callbackList.Add(CallbackName.OnChangeMaster);
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnChangeMaster, (o) =>
        {
            var info = (MasterInfo)o;

        });
    }

    void OnMasterInfo()
    {
        _callbackList.Add(CallbackName.OnMasterInfo);
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMasterInfo, (o) =>
        {
            var info = (MasterInfo)o;

        });
    }

    void CQ_MatchingCancel()
    {
        // Cancel stays disabled until the server's cancel result either re-enables it or closes
        // the popup.
        _buttonToogle.Setup(false);
        SingletonMono<NetWorker>.Instance.CQ_MatchingCancel();
    }

    void CreateMatchingErrorPop()
    {
        // Shows the matching error dialog, then closes through ErrorExit.
        BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Pvp_contents_Friendly_MatchingError"));
        ErrorExit();
    }

    public void Exit()
    {
        ClearNetCallback();
        Destroy(gameObject);
    }

    public void SetCancelButtonActive(bool isActive)
    {
        // Cancels any pending delayed re-enable first, so a queued ActiveCancleButton cannot
        // override the state set here.
        CancelInvoke("ActiveCancleButton");
        _buttonToogle.Setup(isActive);
    }
}
