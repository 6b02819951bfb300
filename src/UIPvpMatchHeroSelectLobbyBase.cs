/*
 * Drives the hero-select phase of a PVP match. Setup runs once: it prepares the top menu, the back
 * key, the hero selecter, the slate, the countdown and one join-player entry per player. It then
 * registers network callbacks and wires the ready buttons, hides the match lobby and asks
 * NetWorker to create the match. Ready clicks go through SetReady, which sends CQ_Ready. Server
 * callbacks update join players, start the game or send everyone back to the lobby. Subclasses
 * override the virtual hooks per mode, and Exit destroys this screen.
 */
using DataTable;
using PVP;
using System;
using System.Collections.Generic;
using UIDataModel;
using UnityEngine;

public class UIPvpMatchHeroSelectLobbyBase : MonoBehaviour
{
    public UIPvpMatchHeroSelectLobbyModel _model;
    /// <summary>
    /// Set when OnGameStart fires. From then on, ready and cancel clicks are ignored.
    /// </summary>
    public bool _IsGameAllReadyComplete = false;

    public bool _IsReady;
    protected List<UIPvpJoinPlayerModel> _joinPlayerList;
    /// <summary>
    /// This is the entry whose authIndex matches the local member's auth_idx. It is null if no
    /// entry matches.
    /// </summary>
    public UIPvpJoinPlayerModel _myJoinPlayer;

    private Camera _uiCamera;
    private GameObject _errorPop;
    private PVPNetworkMatchBase _networker;
    private Action _onAllLeaveUser;
    public virtual bool IsMoba() { return false; }


    public virtual void ClearCrestList()
    {
        QueryData._HeroInfo.ClearCrestInfo();
    }
    public virtual void Setup(PVPNetworkMatchBase networker, UIPvpMatchHeroSelectLobbyModel model, List<PlayerInfo> playerInfoList, ExperienceHeroList experienceHeroList,int remainSec, Action onAllLeaveUser)
    {
        // Crest info is cleared before the rest of setup. The team mode overrides this so its
        // crests are kept.
        ClearCrestList();
        UIManager._Instance.SetPVPChatingInviteLobbyAnchor(PVPInviteLobbyStatus.MatchingHeroSelect);
        UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.Battle, true);
        // The Android back key is held for the whole hero-select phase.
        SingletonMono<AndroidBackKeyManager>.Instance._HoldBackKey = true;

        _networker = networker;
        _model = model;
        _onAllLeaveUser = onAllLeaveUser;
        _uiCamera = UIManager._Instance._UICamera;
        _model._heroSelect.Setup(_uiCamera, this, UIBattleInfoPvp._PvPModeIndex);
        _model._heroSelect.SetData(experienceHeroList);
        _model._heroSelect.Create();
        // SetSlatControl and the mode hooks run after the hero selecter is created, because they
        // use the model's parts.
        SetSlatControl();
        StartRemainTimeCounter(remainSec);
        CreateJoinPlayer(playerInfoList);
        _model._readyButton.Setup(true, null);

        SetMapName();
        // Server callbacks and click actions are registered before CreateMatch is sent further
        // down.
        RegisterCallbacks();

        ActionClickReady();
        ActionClickReadyCancel();

        // MatchLobbyMain stays hidden while this screen is open. It is shown again by the rematch
        // and all-users-left handlers.
        SetMatchLobbyActive(false);

        SingletonMono<NetWorker>.Instance.CreateMatch(UIBattleInfoPvp._PvPModeIndex);

        // In the death-match tutorial, this step passes automatically.
        if (SingletonMono<TutorialManager>.Instance.IsPlaying() && SingletonMono<TutorialManager>.Instance.IsDeathMath())
        {
            SingletonMono<TutorialManager>.Instance.IsScreenMoving = false;
            SingletonMono<TutorialManager>.Instance.AutoPass();
        }
    }

    private void SetMatchLobbyActive(bool isActive)
    {
        // FindObjectOfType looks through the scene, and a missing lobby is simply skipped.
        var lobby = UnityEngine.Object.FindObjectOfType<MatchLobbyMain>();

        if (lobby != null )
            lobby.SetActive(isActive);
    }
    private void SetMapName()
    {
        Model.Pvp_MapInfo mapData = GameData.GetTable<Pvp_MapInfo>().GetData(UIBattleInfoPvp._mapIndex);
        _model._mapName.text = DataString.GetUIString(mapData.Map_Name_String);
    }
    private void StartRemainTimeCounter(int sec)
    {
        _model._discounter.Setup(sec);
        // When the countdown ends, ready is disabled and cancel is hidden, so the player can no
        // longer change state.
        _model._discounter.StartTimer(() =>
        {
            _model._readyButton.Setup(false, null);
            _model._readyCancelButton.SetActive(false);
        });
    }

    private void StopRemainTimeCounter()
    {
        _model._discounter.StopTimeCoroutine();
    }

    /// <summary>
    /// The base rule only needs a hero inserted for the local player. Otherwise it shows an error
    /// popup and refuses to ready. The tag mode adds a stricter check.
    /// </summary>
    protected virtual bool IsInsertHero()
    {
        if (_myJoinPlayer._InsertHero == false)
        {
            BLUtils.CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_Error, DataString.GetUIString("pvp_matching_room_hero_choice"));
            return false;
        }
        return true;
    }

    void ActionClickReady()
    {
        // Guards run in order: ignore clicks after the game has started, then require a hero, and
        // only then mark ready.
        _model._OnClickReady = () =>
        {
            if( _IsGameAllReadyComplete )
            {
                return;
            }
            if (IsInsertHero() == false)
                return;
            SetReady(true);
        };
    }
    void ActionClickReadyCancel()
    {
        _model._OnClickReadyCancel = () =>
        {
            if( _IsGameAllReadyComplete )
            {
                return;
            }
            SetReady(false);
        };
    }

    /// <summary>
    /// Updates local state, the two buttons and the local join-player entry, then notifies the
    /// server. Ready sends flag 1 with three hero numbers and three war points from GetReadyHeroNo,
    /// so that list must hold at least three entries. Cancel sends flag 0 with all zeros and shows
    /// the slate again.
    /// </summary>
    void SetReady(bool isReady)
    {
        _IsReady = isReady;
        _model._readyButton.SetActive(!isReady);
        _model._readyCancelButton.SetActive(isReady);
        _myJoinPlayer.SetReady(isReady);
        byte ready = isReady == false ? (byte)0 : (byte)1;
        if( isReady )
        {
            List<UIUnitData> heroLIst = _model._heroSelect.GetReadyHeroNo();
            SingletonMono<NetWorker>.Instance.CQ_Ready(ready, (ulong)heroLIst[0]._HeroData._heroInfo.hero_no
                                                 , (ulong)heroLIst[1]._HeroData._heroInfo.hero_no
                                                 , (ulong)heroLIst[2]._HeroData._heroInfo.hero_no
                                                 ,(uint) heroLIst[0]._warPoint
                                                 ,(uint) heroLIst[1]._warPoint
                                                 ,(uint) heroLIst[2]._warPoint
                                                 );

            _model._slateControl.Hide(false);
        }
        else
        {
            SingletonMono<NetWorker>.Instance.CQ_Ready(ready, 0, 0, 0, 0, 0, 0);
            _model._slateControl.Show();
        }
    }

    protected virtual void SetSlatControl()
    {

    }
    /// <summary>
    /// One join-player object is instantiated under _joinPlayerOffset for each PlayerInfo, with
    /// team colouring chosen by IsMineTeamColorMustBlue. The table is repositioned once, after all
    /// entries are added.
    /// </summary>
    private   void CreateJoinPlayer(List<PlayerInfo> playerInfoList)
    {
        _joinPlayerList = new List<UIPvpJoinPlayerModel>();

        for(int i = 0; i < playerInfoList.Count; ++i)
        {
            GameObject joinPlayerInstance = BLUtils.CreateGameObjectWithParent(_model._joinPlayerOffset, ConstValues.ResName._resPVPJoinPlayerObject);
            UIPvpJoinPlayerModel joinPlayerInfo = joinPlayerInstance.GetComponent<UIPvpJoinPlayerModel>();
            joinPlayerInfo.Init(playerInfoList[i], IsMineTeamColorMustBlue());
            _joinPlayerList.Add(joinPlayerInfo);
        }

        // authIndex is cast to long so it compares with the member's auth_idx.
        _myJoinPlayer = _joinPlayerList.Find(o => (long)o._info.authIndex == QueryData._HeroInfo._MemberInfo.auth_idx);

        _model._joinPlayerTable.Reposition();
    }

    protected virtual bool IsMineTeamColorMustBlue()
    {
        return false;
    }

    public void SavePlayedList()
    {
        _model._heroSelect.SavePlayedList();
    }
    public virtual void CQ_HeroSelect(int seq, int starIndex) { }
    /// <summary>
    /// Each step registers one handler under a callback name on NetWorker. The team mode calls this
    /// and then registers more.
    /// </summary>
    protected virtual void RegisterCallbacks()
    {
        OnUserReady();
        OnUserReadyFail();
        OnMoveLobbyAllUserLeave();
        OnUserList();
        OnUserInfo();
        OnGameStart();
        OnSelectHeroTimeCancel();
        OnSnMatchingReStart();
    }

    private void OnGameStart()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnGameStart,
      new Action<object>((object o) =>
      {
          // The flag is raised first, so ready or cancel clicks during the scene change do
          // nothing. The screen is then destroyed and the UI released before the battle scene
          // loads.
          _IsGameAllReadyComplete = true;
          SavePlayedList();
          Exit();
          UIManager._Instance.ReleaseAll();

          UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.Battle, true);

          SingletonMono<NetWorker>.Instance.LoadScene();
      }));
    }

    private void OnUserInfo()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnUserInfo,
          new Action<object>((object o) =>
          {
              UserInfo info = (UserInfo)o;
              // The server's start time is kept in the static UIBattleInfoPvp._PvPGameTime for the
              // battle.
              UIBattleInfoPvp._PvPGameTime = info.startTime;					
          }));
    }

    private void OnUserReady()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnUserReady,
          new Action<object>((object o) =>
          {
              PlayerInfo user = (PlayerInfo)o;
              // Players are matched by uID, and a ready update for an unknown player only skips
              // the entry update.
              UIPvpJoinPlayerModel joinPlayer = _joinPlayerList.Find((finder) => { return finder._info.uID == user.uID; });
              if (joinPlayer != null)
              {
                  joinPlayer.SetReady(user.ready);
              }
              if (SingletonMono<TutorialManager>.Instance.IsPlaying() && SingletonMono<TutorialManager>.Instance.IsDeathMath())
              {
                  SingletonMono<TutorialManager>.Instance.AutoPass();
              }
              
          }));
    }

    private void OnUserList()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnUserList,
          new Action<object>((object o) =>
          {

          }));
    }

    private void OnUserReadyFail()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnUserReadyFail,
          new Action<object>((object o) =>
          {
              int errCode = (int)o;
              // Code 0 means no error.
              if (errCode == 0)
              {
                  return;
              }
              if (_errorPop != null)
              {
                  // Any earlier error popup is destroyed first, so at most one is shown.
                  DestroyImmediate(_errorPop);
              }

              int dupErrCode = 3342849;
              int errCode2 = 3342850;
              // Only these two codes map to messages. Any other nonzero code leaves an empty
              // string and returns with no popup.
              string errString = errCode == dupErrCode ? DataString.GetUIString("PVP_hero_duplication") : string.Empty;
              errString = errCode == errCode2 ? DataString.GetUIString("TeamMatch_Free_Hero_Count_Empty") : errString;
              if (string.IsNullOrEmpty(errString))
              {
                  return;
              }

              _errorPop = BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_Error,
                  errString,
                  DataString.GetUIString("common_pop_button_ok_button"),
                  (click) =>
                  {
                      // Confirming the popup cancels ready locally and on the server, then
                      // releases the selecter's ready state.
                      SetReady(false);
                      _model._heroSelect.ReleaseReady();
                  });
          }));
    }

    private void OnSnMatchingReStart()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMatchingReStart,
          new Action<object>((object o) =>
          {
              // The payload is the hero number passed to the networker's rematch action. This
              // happens after the lobby is restored and before this screen is destroyed.
              uint heroNo = (uint)o;

              SetLobbyTopMenuStyle();
              SetMatchLobbyActive(true);
              _networker._OnReMatching((int)heroNo);
              Exit();
          }));
    }

    protected virtual void SetLobbyTopMenuStyle()
    {

    }

    private void OnSelectHeroTimeCancel()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnSelectHeroTimeCancel,
          new Action<object>((object o) =>
          {
              StopRemainTimeCounter();
          }));
    }

    private void OnMoveLobbyAllUserLeave()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMoveMatchLobby,
          new Action<object>((object o) =>
          {
              // When every user has left, the screen closes, the lobby returns, the mode's top
              // menu style is restored and a notice is shown. After that, the caller's handler
              // runs if one was given.
              Exit();

              SetMatchLobbyActive(true);

              SetLobbyTopMenuStyle();

              BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Pvp_Room_AllUser_Leave"), (bYes) =>
              {

              });

              if (_onAllLeaveUser != null)
                  _onAllLeaveUser();          
          }));
    }

    /// <summary>
    /// Destroys this screen's GameObject. The team mode also destroys its stamp popup.
    /// </summary>
    public virtual void Exit()
    {
        UnityEngine.GameObject.Destroy(gameObject);
    }
}
