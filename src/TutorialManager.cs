/*
 * Picks a tutorial from the Tutorial_Base table and runs its Tutorial_Event rows one at a time in
 * a coroutine, gating each step on player input and game-state flags. A tutorial is chosen by
 * CheckTutorial, GetPaused_Tutorial or ReplayPausedTutorial, which filter by player level,
 * completion state, sub-type and battle mode, and store the result in _tutorialBase. PlayTutorial
 * creates the dialog and starts IEnum_PlayTutorial, and InitTutorial installs static
 * OnClick/OnPress hooks on many UI classes so that input elsewhere sets the step gate. The loop
 * waits on IsClickNextStep, _IsWaitColl, _IsScreenMoving and other flags, which OnClick, OnPress,
 * AutoPass and the CallWaitCollider methods change. StopTutorial resets all of this, removes the
 * hooks and can chain to the next tutorial through CheckNextTutorial. Every public entry point
 * first checks the PlayerPrefs switch read by IsCheatUseTutorial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataForm;
using Model;
using UIDataModel;
using Tutorial_Event = DataForm.Tutorial_Event;
using Tutorial_Base = DataForm.Tutorial_Base;
using Daily_Base = Model.Daily_Base;


/// <summary>
/// 튜토리얼 진행 관리
/// </summary>
public class TutorialManager : SingletonMono<TutorialManager>
{
    /// <summary>
    /// Dialog instance, created lazily by CreateTutorialDialog under UIManager's tutorial parent
    /// and destroyed by DestroyTutorialDialog. Callers test it with Unity's object-to-bool
    /// conversion, so a destroyed dialog reads as absent.
    /// </summary>
    public UI_Pop_Tutorials _tutoDlg;
    /// <summary>
    /// Currently selected tutorial, written by SetTutorialInfo and ReplayPausedTutorial.
    /// StopTutorial does not clear it, so after a stop the getters that first check IsPlaying
    /// return their defaults while the field keeps the old row.
    /// </summary>
    Tutorial_Base _tutorialBase;
    public Tutorial_Base tutorialBase { get { return _tutorialBase; } }
    /// <summary>
    /// While true, the event loop holds after the step gate has opened. Within this class it is
    /// only cleared: by CallWaitCollider_Result, CallWaitCollider_InGame, TestPassType events and
    /// StopTutorial.
    /// </summary>
    public bool _IsWaitColl = false;
    public bool _IsDashState = false;
    /// <summary>
    /// Raw running flag. PlayTutorial sets it and StopTutorial clears it. IsPlaying() also requires
    /// the PlayerPrefs switch, so most readers go through that method instead.
    /// </summary>
    public bool _IsPlaying = false;
    /// <summary>
    /// Step gate. The loop resets it before showing each event and waits until input or a game
    /// callback sets it true.
    /// </summary>
    bool _IsClickNextStep = false;
    /// <summary>
    /// Set true by CreateRewardPopUp. While it is true, the start of IEnum_PlayTutorial,
    /// IEnum_ReleaseDock and CheckNextTutorial all wait, so the next tutorial cannot begin under an
    /// open reward popup.
    /// </summary>
    public bool _IsRewardPopUp = false;
    /// <summary>
    /// Set by OnClick for events that move to another battle mode. The loop waits while it is true
    /// and resets it after each step.
    /// </summary>
    bool _IsScreenMoving = false;
    public bool IsClickNextStep { get { return _IsClickNextStep; } set { _IsClickNextStep = value; } }
    public bool IsScreenMoving { get { return _IsScreenMoving; } set { _IsScreenMoving = value; } }

    /// <summary>
    /// The event currently shown. AutoPass and JumpToWaitCollEvent can also replace it out of
    /// order.
    /// </summary>
    public Tutorial_Event _CurtEvent;
    /// <summary>
    /// The event shown before _CurtEvent. The dash and end-skill checks read this one, so they
    /// report on the step that came before the one now displayed.
    /// </summary>
    public Tutorial_Event _PrevEvent;

    /// <summary>
    /// Called once by StopTutorial and then set to null, so a callback fires at most once per
    /// assignment.
    /// </summary>
    [HideInInspector]
    public System.Action _finish;

    /// <summary>
    /// Set by PlayPopBattleResultScene and reset by InitTutorial. While true, SaveTutorial refuses
    /// to save unless the current stage is cleared.
    /// </summary>
    bool _IsPopBattleResultSceneSave = false;

    public eUnitName[] popSelectHeroUnitnames = new eUnitName[] { eUnitName.jordy, eUnitName.yuina, eUnitName.silvia };

    /// <summary>
    /// StopTutorial resets both AI switches to true, whatever a tutorial step set them to.
    /// </summary>
    [HideInInspector]
    public bool _IsOnPlayerAI = true;
    public bool _IsOnMonsterAI = true;
    /// <summary>
    /// The event loop waits while this is true. StopTutorial clears both gear-up flags.
    /// </summary>
    public bool _isPlayAutoGearUp = false; //인게임 자동 기어업
    public bool _isPlayAutoGearUp_Detail = false; //디테일에서 자동 기어업
    /// <summary>
    /// The event loop waits while this is true, before it checks the other hold flags.
    /// </summary>
    public bool _isPlayViewLobby = false; //메인으로 돌아오는것을 뷰

    public int _introTutorial = 1000;
    public int _introLoadingTip = 25;
    /// <summary>
    /// Starts at minStageIdx (100). PlayIntroTutorial sends it to the server's StageStart and then
    /// to LoadBattleField.
    /// </summary>
    public int _introTutorialStage = minStageIdx;
    /// <summary>
    /// Overwritten from the balance value "TutorialLoadingIdx" each time PlayIntroTutorial runs.
    /// </summary>
    public int _introLoadingIdx = 0;

    /// <summary>
    /// 인게임 튜토리얼 필터링
    /// </summary>
    const int minStageIdx = 100;
    /// <summary>
    /// Upper bound of the inclusive range tested by IsControl_Tutorial. For example, 100 and 10000
    /// are inside the range, while 99 and 10001 are not.
    /// </summary>
    const int maxStageIdx = 10000;
    /// <summary>
    /// Hand object created once by ShowFixedHandPoint and only reparented and reactivated on later
    /// calls.
    /// </summary>
    GameObject _FixedFinger;

    /// <summary>
    /// Position in _baseList of the event being run. The loop increments it after each step, and
    /// AutoPass and JumpToWaitCollEvent overwrite it.
    /// </summary>
    int _eventIdx;
    /// <summary>
    /// Events of the current tutorial, loaded once at the start of IEnum_PlayTutorial.
    /// </summary>
    List<Tutorial_Event> _baseList;

    /// <summary>
    /// 튜토리얼이 현재 play중인지 확인한다.
    /// </summary>
    /// <returns></returns>
    public bool IsPlaying()
    {
        // When the PlayerPrefs switch is off, this reports false even while _IsPlaying is true.
        if (IsCheatUseTutorial() == false)
        {
            return false;
        }

        return _IsPlaying;
    }

    public bool IsWaitClickStartSkill()
    {
        if (!IsPlaying())
        {
            return false;
        }

        if (_CurtEvent == null)
        {
            return false;
        }

        // The start-skill wait is judged on the event being shown now.
        return _CurtEvent.IsWaitClickStartSkill();
    }

    public bool IsWaitClickEndSkill()
    {
        if (!IsPlaying())
        {
            return false;
        }

        if (_PrevEvent == null)
        {
            return false;
        }

        // The end-skill wait is judged on the previous event.
        return _PrevEvent.IsWaitClickEndSkill();
    }

    /// <summary>
    /// 튜토리얼 Play를 현재 State와는 별도로 게임 수정상태를 확인한다.
    /// </summary>
    /// <returns></returns>
    public bool IsCheatUseTutorial()
    {
        // Passes true as the second argument. Every public entry point checks this first, so
        // turning the key off disables tutorials without touching _IsPlaying.
        return PlayerPrefsKey.GetPrefsKey(ePrefsKey.UseTutorial, true);
    }

    /// <summary>
    /// 튜토리얼 Anchor을 사용할지 체크하여,
    /// 사용불가일경우, Pass!!
    /// </summary>
    /// <returns></returns>
    public bool IsCheatUseTutorialAnchor()
    {
        return true;
    }

    List<int> GetCurTutorialNeedItemIdxs()
    {
        if (!IsPlaying())
        {
            return null;
        }

        if (_tutorialBase == null)
        {
            return null;
        }

        // Need-item indices are looked up by the current tutorial's Idx.
        return GameData.GetTable<DataTable.Tutorial_Need_Item>().GetDataIdxList(_tutorialBase.Idx);
    }

    public List<ItemHeader> GetCurTutorialNeedItems()
    {
        if (!IsPlaying())
        {
            return null;
        }

        List<ItemHeader> itemHeaders = new List<ItemHeader>();
        // The result keeps only items the hero actually owns and whose header is a crest. All
        // other indices are dropped, so the list can come back empty.
        List<int> idxList = GetCurTutorialNeedItemIdxs();
        idxList.ForEach((obj) =>
        {
            if (QueryData._HeroInfo.GetItemData(obj) != null)
            {
                ItemHeader header = QueryData._HeroInfo.GetItemData(obj)._itemHeader;
                if (header != null && header.IsCrest())
                {
                    itemHeaders.Add(header);
                }
            }
        });

        return itemHeaders;
    }

    public int GetCurTutorialIdx()
    {
        if (!IsPlaying())
        {
            return 0;
        }

        if (_tutorialBase == null)
        {
            return 0;
        }

        return _tutorialBase.Idx;
    }

    public int GetCurTutorialStepNumId()
    {
        if (!IsPlaying())
        {
            return 0;
        }

        if (_tutorialBase == null)
        {
            return 0;
        }

        return _tutorialBase.stepnumid;
    }

    /// <summary>
    /// 튜토리얼이 있는지 체크하는 함수
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    public bool CheckTutorial(eBattleModeType eType, int curStageIdx = 0)
    {
        // With the switch off, no tutorial is ever selected.
        if (IsCheatUseTutorial() == false)
        {
            return false;
        }

        // While a tutorial is running, no new one is chosen. The call returns true only when the
        // stage is in the controlled 100..10000 range. For example, a call with curStageIdx 0
        // returns false.
        if (_IsPlaying)
        {
            if (IsControl_Tutorial(curStageIdx))
            {
                return true;
            }

            return false;
        }

        List<Tutorial_Base> list = null;
        // Stages in the controlled range search every tutorial; otherwise only tutorials listed
        // for eType are searched.
        if (IsControl_Tutorial(curStageIdx))
        {
            list = GameData.GetTable<DataTable.Tutorial_Base>().GetTutorial_Base_List();
        }
        else
        {
            list = GameData.GetTable<DataTable.Tutorial_Base>().GetTutorial_Base_List(eType);
        }

        if (list == null)
        {
            return false;
        }

        // The first row that passes all filters wins, so the table's list order decides priority.
        // For example, a level 5 player skips a row with RequireLv 7 and takes the next eligible
        // row.
        for (int i = 0; i < list.Count; i++)
        {
            if (QueryData._HeroInfo._MemberInfo.level < list[i].RequireLv)
            {
                continue;
            }

            if (IsComplete_Tutorial(list[i]._Tutorial_State == Tutorial_Base.eTutorial_State.Complete))
            {
                continue;
            }

            if (list[i].IsAbleSubType() == false)
            {
                continue;
            }

            // A curStageIdx of 0 disables the stage match, so any stage value passes.
            if (curStageIdx != 0 && list[i].Battle_Mode_Type_Value != curStageIdx)
            {
                continue;
            }

            // Only the base row is stored; every later lookup reads _tutorialBase.
            SetTutorialInfo(eType, list[i]);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 스테이지 값이 튜토리얼 제어 범위인지 확인하는 함수
    /// </summary>
    /// <param name="battleModeType_Value"></param>
    /// <returns></returns>
    public bool IsControl_Tutorial(int battleModeType_Value)
    {
        if (IsCheatUseTutorial() == false)
        {
            return false;
        }

        // Both bounds are inclusive.
        return (minStageIdx <= battleModeType_Value && battleModeType_Value <= maxStageIdx);
    }

    /// <summary>
    /// 튜토리얼이 완료되었는지 확인하는 함수
    /// </summary>
    /// <param name="isComplete"></param>
    /// <returns></returns>
    bool IsComplete_Tutorial(bool isComplete)
    {
        return isComplete;
    }

    /// <summary>
    /// 마지막으로 진행했던 튜토리얼 정보를 반환함
    /// </summary>
    /// <returns></returns>
    Tutorial_Base GetPaused_Tutorial()
    {
        if (IsCheatUseTutorial() == false)
        {
            return null;
        }

        List<Tutorial_Base> tutorialList = GameData.GetTable<DataTable.Tutorial_Base>().GetTutorial_Base_List();
        // Keeps tutorials in the Start state, plus NoUse tutorials that do not start in
        // Main_Lobby. Guild_Enter tutorials are always excluded.
        List<Tutorial_Base> list = tutorialList.FindAll((Tutorial_Base tutorial) =>
        {
            if (tutorial.StartBattleMode == eBattleModeType.Guild_Enter)
                return false;

            return tutorial._Tutorial_State == Tutorial_Base.eTutorial_State.Start || (tutorial._Tutorial_State == Tutorial_Base.eTutorial_State.NoUse && tutorial.StartBattleMode != eBattleModeType.Main_Lobby);
        });

        if (tutorialList == null)
        {
            return null;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (QueryData._HeroInfo._MemberInfo.level < list[i].RequireLv)
            {
                continue;
            }

            if (IsComplete_Tutorial(list[i]._Tutorial_State == Tutorial_Base.eTutorial_State.Complete))
            {
                continue;
            }

            if (list[i].IsAbleSubType() == false)
            {
                continue;
            }

            // This replaces _tutorialBase as a side effect, even when ReplayPausedTutorial later
            // declines to replay the returned row.
            SetTutorialInfo(list[i].Progress_Battle_Mode_Type_Idx, list[i]);
            return list[i];
        }

        return null;
    }

    public bool IsPveResultSave()
    {
        // True during the first story-mode tutorial, or after PlayPopBattleResultScene has set the
        // result-save flag.
        return IsFirstStoryMode() || _IsPopBattleResultSceneSave;
    }

    /// <summary>
    /// 튜토리얼 세이브	
    /// </summary>
    public void SaveTutorial(System.Action actFinish)
    {
        // 스테이지 뷰 결과에서는 승리해야만 튜토리얼을 저장할 수 있다.
        if (IsPveResultSave())
        {
            // In result-save mode, an uncleared stage returns early: nothing is sent to the server
            // and actFinish is never called.
            if (QueryData._StageInfo.IsClearStage(GameData._currentStageIdx) == false)
            {
                string log = string.Format("Network Sundan!! {0} IsNotCleared", GameData._currentStageIdx);
                return;
            }
        }

        // 서버에 튜토리얼 진행 완료했음을 저장한다.
        Network.ServerControl._RealServer.TutorialSave(_tutorialBase.Idx, (string obj) =>
        {
            actFinish();
        });
    }


    /// <summary>
    /// 튜토리얼 강제종료	
    /// </summary>
    /// <param name="checkNextTutorial">true일때 현재 튜토리얼 중단. 다음꺼 있으면 실행</param>
    public void StopTutorial(bool checkNextTutorial = true)
    {
        if (!IsPlaying())
        {
            return;
        }

        // The SDK events are sent before _IsPlaying is cleared, because IsIntroTutorial goes
        // through IsPlaying and would otherwise report false.
        if (IsIntroTutorial())
        {
            Singleton<SDKManager>._Instance.SetGameEvent(GA_Tracking.GameEvent.TUTORIAL_INTRO_END);
        }

        if(IsFirstAdventure())
        {
            Singleton<SDKManager>._Instance.SetGameEvent(GA_Tracking.GameEvent.TUTORIAL_ADVANTURE_END);
        }

        // Stops the event loop and any pending dock-release or next-tutorial coroutine before new
        // ones are started below.
        StopAllCoroutines();
        // DestroyTutorialDialog keeps the dialog alive when the current event sends the player
        // back to the main lobby.
        DestroyTutorialDialog();

        _IsOnPlayerAI = true;
        _IsOnMonsterAI = true;

        _IsPlaying = false;
        IsClickNextStep = false;
        _IsWaitColl = false;
        _isPlayAutoGearUp = false;
        _isPlayAutoGearUp_Detail = false;

        // Passing null removes the static hooks. The elite-dungeon guard in InitOnPressCallback
        // only blocks non-null values, so clearing always happens.
        InitOnClickCallback(null);
        InitOnPressCallback(null);
        // Main-lobby dragging is re-enabled only after any reward popup has closed.
        StartCoroutine(IEnum_ReleaseDock());

        if (_finish != null)
        {
            _finish();
            _finish = null;
        }

        // With checkNextTutorial true, a new CheckNextTutorial coroutine may immediately start the
        // next eligible tutorial.
        if (checkNextTutorial)
        {
            StopCoroutine(CheckNextTutorial());
            StartCoroutine(CheckNextTutorial());
        }

        SingletonMono<BLAudioPlayer>.Instance.StopSound(eSoundType.voice_tutorial);

        // Tutorial sounds are unloaded only once every tutorial row is Complete.
        if (IsAllClearTutorial())
        {
            SingletonMono<BLAudioPlayer>.Instance.ClearTutorialSounds();
        }
    }

    IEnumerator IEnum_ReleaseDock()
    {
        // Holds until the reward popup flag clears.
        yield return new WaitWhile(() => { return _IsRewardPopUp; });

        // Re-enables UIDragCamera components only when the current screen resolves to Main_Lobby.
        if (GetCurBattleModeType() == eBattleModeType.Main_Lobby)
        {
            DockMover_MainLobby(true);
        }
    }

    public void PlayPopBattleResultScene()
    {
        if (IsCheatUseTutorial() == false)
        {
            return;
        }

        // The flag is set before the collider callback, so a later SaveTutorial checks stage
        // clearance.
        _IsPopBattleResultSceneSave = true;
        // Advances the loop only when the current event is a WaitColl step.
        CallWaitCollider_Result();
    }

    /// <summary>
    /// 튜토리얼이 있는지 체크후, 플레이!!
    /// 튜토리얼이 있을경우 true
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    public bool CheckAndPlay_Tutorial(eBattleModeType eBMtype, int curStageIdx = 0)
    {
        if (IsCheatUseTutorial() == false)
        {
            return false;
        }

        // 어드벤처 다이얼로그의 마왕성으로 나가기 버튼을 눌렀을경우 튜토리얼을 실행 시키지 않는다.
        if (UIMainLobby.IsPveToAdventure())
        {
            return false;
        }

        // CheckTutorial selects and stores the tutorial; PlayTutorial then runs whatever is
        // stored.
        bool isPlay = CheckTutorial(eBMtype, curStageIdx);
        if (isPlay)
        {
            PlayTutorial(eBMtype);
        }

        return isPlay;
    }

    public bool IsMainLobby()
    {
        // An empty popup stack counts as the lobby.
        UIPopUpStack.StackData stackData = UIPopUpStack.GetCurrent();
        if (stackData == null)
        {
            return true;
        }

        // Any MatchLobbyMain present in the scene, or a Warrior_Hall_Main or Arena_DeathMatch
        // model on top of the stack, makes this return false.
        MatchLobbyMain matchLobbyMain = FindObjectOfType<MatchLobbyMain>();
        // 콜로세움, 배틀모드 일경우  팝업띄우지않음
        if (stackData._targetModel.IsBattleModeType(eBattleModeType.Warrior_Hall_Main)
            || stackData._targetModel.IsBattleModeType(eBattleModeType.Arena_DeathMatch)
            ||  matchLobbyMain)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 튜토리얼 플레이도 중단된 경우 다시 플레이한다.
    /// </summary>
    public void CheckAndRePlay_Tutorial()
    {
        if (IsCheatUseTutorial() == false)
        {
            return;
        }

        // Nothing is replayed while a tutorial is already running.
        if (IsPlaying() == true)
        {
            return;
        }

        ReplayPausedTutorial();
    }

    #region create, destory Tutorial 붙여넣기
    /// <summary>
    /// 튜토리얼별 기능 붙여넣기
    /// </summary>
    /// <param name="battleType"></param>
    void PlayTutorial(eBattleModeType battleType)
    {
        // For stage modes, the stage timer is paused and auto play is turned off unless
        // IsAutoOnTutorial allows it.
        switch (battleType)
        {
            case eBattleModeType.Story_Normal:
            case eBattleModeType.Hero_Dungeon_Book:
            case eBattleModeType.Hero_Dungeon:
                UIBattleInfoPve pveUI = BattleManager.GetUIBattleInfo_Pve();
                if (null != pveUI)
                {
                    pveUI._timeCountDown.PauseTime();  // 스테이지 입장하면 타이머를 멈춘다.
                    if (false == IsAutoOnTutorial())   // 홀더 튜토리얼에서 자동을 키지한다.
                    {
                        pveUI.SetAutoPlay(false);
                    }
                }

                UIPopup.Instance.Init();
                // Reached when CheckTutorial returned true because a tutorial was already running
                // and the stage is in range. The pending wait step is released and the running
                // loop is kept instead of restarting it.
                if (_IsPlaying)
                {
                    CallWaitCollider_InGame();
                    return;
                }
                break;

            case eBattleModeType.Intro:
                break;

            default:
                break;
        }

        // StopAllCoroutines runs after the flag is set, so any previous loop or pending chain
        // coroutine is gone and only one IEnum_PlayTutorial runs.
        _IsPlaying = true;
        StopAllCoroutines();
        CreateTutorialDialog();
        // Input-blocking colliders are shown before the first event appears.
        _tutoDlg.SetVisibleCollAll(true);
        StartCoroutine(IEnum_PlayTutorial());
    }

    /// <summary>
    /// All ten UI classes receive the same delegate. Passing null clears every one of them.
    /// </summary>
    void InitOnClickCallback(System.Action actClick)
    {
        UIButton._actOnclick = actClick;
        UIBaseGrid._actOnclick = actClick;
        UIEventListener._actOnclick = actClick;
        CrestModel._actOnclick = actClick;
        SlateArrangeMent._actOnclick = actClick;
        SlateCombine._actOnclick = actClick;
        UIPVEHeroInfo._actOnclick = actClick;
        UICombineGetPlaceItem._actOnclick = actClick;
        UI_Pop_QuestBase._actOnclick = actClick;
        UIModelChallenge._actOnclick = actClick;
    }

    void InitOnPressCallback(System.Action actPress)
    {
        // 튜토리얼 단계에서 엘리트 던전만 OnPress 콜백 예외 처리
        if (true == IsEliteDungeon() && actPress != null)
        {
            return;
        }

        UIButtonColor._actOnPress = actPress;
    }

    void InitTutorial()
    {
        // A new run starts with result-save mode off.
        _IsPopBattleResultSceneSave = false;

        // From here on, clicks and presses anywhere in those UI classes reach OnClick and OnPress.
        InitOnClickCallback(OnClick);
        InitOnPressCallback(OnPress);
        ForceSetHero();
        // The server's reply to the start notice is ignored.
        Network.ServerControl._RealServer.TutorialStart(_tutorialBase.Idx, (string obj) => { });

        // PlayTutorial has already set _IsPlaying, so IsHideTutorial returns true here whenever
        // the PlayerPrefs switch is on, and the fixed hand on the Story_Normal button is hidden.
        if (IsHideTutorial(_tutorialBase.Idx))
        {
            HideFixedHandPoint(UIManager._Instance.GetButton(eBattleModeType.Story_Normal));
        }
        SingletonMono<BLAudioPlayer>.Instance.LoadTutorialSounds();
    }

    /// <summary>
    /// 코스튬 튜토리얼부터 고정 핸드팁 사용, 이 인덱스는 튜토리얼을 뒤로 미뤘을 때 변경 필요
    /// </summary>
    /// <returns></returns>
    int GetFingerShowTutorialEndIdx()
    {
        // Read from the balance table, not from the tutorial data.
        int endIdx = GameData.GetBalanceTableValueByInt("FingerShowTutorialEndIdx");
        return endIdx;
    }

    bool IsHideTutorial(int tutorialIdx)
    {
        int showTutoEndIdx = GetFingerShowTutorialEndIdx();
        // While a tutorial is playing, the hand is always hidden, whatever the index.
        if (IsPlaying())
        {
            return true;
        }

        return (tutorialIdx == showTutoEndIdx) ? true : false;
    }

    public void OnClick()
    {
        // Clicks are ignored while an error or exit popup has children, or while a revival popup
        // exists.
        if (IsNoUseTutorialStep())
        {
            return;
        }

        // Events that advance by press, click-move, tip popup or skill wait ignore plain clicks;
        // OnPress or other callbacks advance them.
        if (_CurtEvent.IsOnPress())
        {
            return;
        }

        if( true == _CurtEvent.IsClickMove() )
        {
            return;
        }

        if (_CurtEvent.IsPopTip())
        {
            return;
        }

        if (_CurtEvent.IsWaitClickStartSkill())
        {
            return;
        }

        if (_CurtEvent.IsWaitClickEndSkill())
        {
            return;
        }
        
        IsClickNextStep = true;
        // Only events that move to a real battle mode (not Non or Main_Lobby) make the loop wait
        // for a screen move.
        if (_CurtEvent.BattleMode != eBattleModeType.Non && _CurtEvent.BattleMode != eBattleModeType.Main_Lobby)
        {
            if (UseScreenMoving() == true)
            {
                _IsScreenMoving = true;
            }
        }
    }

    bool UseScreenMoving()
    {
        // 옵션의 이미지 변경 기능이 활성화 되었을때, ScreenMove가 적용되면 
        // setHeroModel 처리를 한번 더 해줘야 한다. 때문에 튜토리얼에서만 사용함
        if (_CurtEvent.BattleMode == eBattleModeType.Hero_Get_Info)
        {
            // Hero_Get_Info steps never wait for a screen move.
            return false;
        }

        return true;
    }

    public void OnPress()
    {
        if (IsNoUseTutorialStep())
        {
            return;
        }

        // Only press-type and skill-wait events advance on a press.
        if (_CurtEvent.IsOnPress() || _CurtEvent.IsWaitClickStartSkill() || _CurtEvent.IsWaitClickEndSkill())
        {
            IsClickNextStep = true;
        }
    }

    /// <summary>
    /// 사용하지 않는 튜토리얼 스텝에 있는지.
    /// </summary>
    bool IsNoUseTutorialStep()
    {
        // The revival popup lookup is done first, and its result is returned last through Unity's
        // object-to-bool conversion.
        UIPopRevivalTutorial popRevivalTutorial = FindObjectOfType<UIPopRevivalTutorial>();
        GameObject objErrorLayer = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_Error);
        if (objErrorLayer && objErrorLayer.transform.childCount > 0)
        {
            return true;
        }

        GameObject objExitLayer = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_Exit);
        if (objExitLayer && objExitLayer.transform.childCount > 0)
        {
            return true;
        }

        return popRevivalTutorial;
    }


    public void OnDash()
    {
        if (!IsPlaying())
        {
            return;
        }

        if (_PrevEvent == null)
        {
            return;
        }

        // The dash prompt belongs to the previous step, because the loop has already advanced when
        // the dash happens.
        if (_PrevEvent.IsClickDash())
        {
            _tutoDlg.SetVisibleDashObject(false);
            HideDashWallCollider();
        }
    }

    public bool IsNoEventTutorial()
    {
        const string forceTutorialEndIdx = "ForceTutorialEndIdx";
        int forceEndIdx = GameData.GetBalanceTableValueByInt(forceTutorialEndIdx);
        // When nothing is playing, CheckTutorial may select a Main_Lobby tutorial and store it in
        // _tutorialBase before the comparison below.
        if (IsPlaying() == false && SingletonMono<TutorialManager>.Instance.CheckTutorial(eBattleModeType.Main_Lobby) == false)
        {
            return false;
        }

        // For example, with a ForceTutorialEndIdx of 50, tutorial Idx 30 returns true and Idx 50
        // returns false.
        return (_tutorialBase.Idx < forceEndIdx);
    }

    public void HideDashWallCollider()
    {
        BLTutorialWaveTrigger[] tutorialWaves = FindObjectsOfType<BLTutorialWaveTrigger>();
        if (tutorialWaves == null || tutorialWaves.Length == 0)
        {
            return;
        }

        // Only the first dash-wall trigger found is disabled.
        for (int i = 0; i < tutorialWaves.Length; i++)
        {
            if (tutorialWaves[i].IsDashWall() == false)
            {
                continue;
            }

            tutorialWaves[i]._col.enabled = false;
            break;
        }

        // Restores the camera limit saved by ShowDashWallCollider. If that never ran, the field
        // still holds Vector3.zero. When no triggers exist, the early return above skips this
        // restore.
        SingletonScene<CameraDirecter>.Instance.SetCameraMaxPoint(_backUpMaxWallPos);
    }

    public void ShowDashWallCollider(GameObject dashWall)
    {
        // The current camera limit must be saved before it is clamped to the wall, so that
        // HideDashWallCollider can restore it.
        _backUpMaxWallPos = SingletonScene<CameraDirecter>.Instance.GetMainCameraMaxPoint();
        SingletonScene<CameraDirecter>.Instance.SetCameraMaxPoint(dashWall.transform.position);
    }

    Vector3 _backUpMaxWallPos;
    #endregion

    /// <summary>
    /// 튜토리얼 플레이
    /// </summary>
    /// <returns></returns>
    IEnumerator IEnum_PlayTutorial()
    {
        // The first step waits for scene loading to finish, then for any reward popup to close.
        yield return new WaitWhile(() => { return SceneLoader.IsLoadingComplete() == false; });
        // Comparing the flag with true is the same as waiting while _IsRewardPopUp is true.
        yield return new WaitWhile(() => { bool isTrue = true; return isTrue == _IsRewardPopUp; });

        // Hooks, forced heroes and sounds are set up only after loading, so they apply to the
        // loaded scene.
        InitTutorial();

        // An empty event list skips the loop and goes straight to StopTutorial.
        _baseList = GameData.GetTable<DataTable.Tutorial_Event>().GetEventList(_tutorialBase.Idx);
        _eventIdx = 0;

        // 이벤트별로 이벤트에 설정된 타입의 이벤트 실행을 한다.
        while (_eventIdx < _baseList.Count)
        {
            // The previous event is saved before advancing, so the dash and end-skill checks can
            // read it.
            _PrevEvent = _CurtEvent;
            _CurtEvent = _baseList[_eventIdx];

            if (_CurtEvent == null)
            {
                break;
            }

            // Re-creates the dialog if something destroyed it between steps; otherwise this does
            // nothing.
            CreateTutorialDialog();
            // Scene dragging is disabled again at every step, in case the scene changed.
            DockMover();
            // The gate is reset before ExcuteEvent because a TestPassType event opens it
            // synchronously.
            IsClickNextStep = false;

            ExcuteEvent();
            yield return new WaitWhile(() => { return IsClickNextStep == false; });

            if (_tutoDlg)
            {
                _tutoDlg.SetVisibleHandPoint(false);
                // When the step does not wait on a collider, blocking colliders come back on right
                // after the click.
                if (!_IsWaitColl)
                {
                    _tutoDlg.SetVisibleCollAll(true);
                }

            }
            // After the gate opens, the loop holds in order on lobby view, auto gear-up, collider
            // entry, screen move and network connection, then waits out the event's Delay.
            yield return new WaitWhile(() => { bool isTrue = true; return isTrue == _isPlayViewLobby; });
            yield return new WaitWhile(() => { bool isTrue = true; return isTrue == _isPlayAutoGearUp; });
            yield return new WaitWhile(() => { bool isTrue = true; return isTrue == _IsWaitColl; });      // 콜라이더 입장까지 대기
            yield return new WaitWhile(() => { bool isTrue = true; return isTrue == _IsScreenMoving; });      // 스크린 이동이 완료될때 까지 대기
            yield return new WaitWhile(() => { bool isTrue = true; return isTrue == UIPopup.Instance.IsConnecting(); });

            // Uses the Delay of _CurtEvent as it is now, which AutoPass or JumpToWaitCollEvent may
            // have replaced.
            yield return new WaitForSeconds(_CurtEvent.Delay);

            // The gate and screen-move flag are reset here so they cannot leak into the next step.
            IsClickNextStep = false;
            _IsScreenMoving = false;
            _eventIdx++;
        }

        // Reaching the end of the list stops the tutorial normally and may chain to the next one.
        StopTutorial();
    }

    void DockMover()
    {
        // The main-lobby cameras are always disabled; the other two calls act only in their own
        // modes.
        DockMover_MainLobby(false);
        DockMover_Adventure();
        DockMover_DragScrollView(false);
        DockDailyDungeon_UIScrollView(false);
    }

    IEnumerator IEnum_LoveMove()
    {
        float moveWaitTime = 2.0f;
        yield return new WaitForSeconds(moveWaitTime);
        yield return new WaitForSeconds(moveWaitTime);

    }

    void DockMover_DragScrollView(bool isOn)
    {
        // Acts only on the hero choice and hero dungeon screens. Within this class it is only
        // called with false.
        if (GetCurBattleModeType() != eBattleModeType.Hero_Choice   // 영웅 덱 선택
            && GetCurBattleModeType() != eBattleModeType.Hero_Dungeon_Book     // 책장
            && GetCurBattleModeType() != eBattleModeType.Hero_Dungeon) // 새 던전에서 어드벤처 보상 버튼을 누르면 영웅 장착으로 넘어가는데 그때 메인 로비에 배경은 들어가있음
        {
            return;
        }

        UIDragScrollView[] dragCameras = FindObjectsOfType<UIDragScrollView>();
        if (dragCameras == null || dragCameras.Length == 0)
        {
            return;
        }

        for (int i = 0; i < dragCameras.Length; i++)
        {
            dragCameras[i].enabled = isOn;
        }
    }

    void DockDailyDungeon_UIScrollView(bool isOn)
    {
        // Acts only when the current tutorial progresses the Daily_Dungeon_Enter mode, and then
        // disables every UIScrollView in the scene.
        if (_tutorialBase.Progress_Battle_Mode_Type_Idx != eBattleModeType.Daily_Dungeon_Enter)
        {
            return;
        }

        UIScrollView[] dragCameras = FindObjectsOfType<UIScrollView>();
        if (dragCameras == null || dragCameras.Length == 0)
        {
            return;
        }

        for (int i = 0; i < dragCameras.Length; i++)
        {
            dragCameras[i].enabled = isOn;
        }
    }

    void DockMover_MainLobby(bool isOn)
    {
        // Toggles every UIDragCamera in the scene. Each step sets them to false, and
        // IEnum_ReleaseDock sets them back to true.
        UIDragCamera[] dragCameras = FindObjectsOfType<UIDragCamera>();
        if (dragCameras == null || dragCameras.Length == 0)
        {
            return;
        }

        for (int i = 0; i < dragCameras.Length; i++)
        {
            dragCameras[i].enabled = isOn;
        }
    }

    void DockMover_Adventure()
    {
    }

    public void CallWaitCollider_Result()
    {
        if (!_IsPlaying)
        {
            return;
        }

        if (_CurtEvent == null)
        {
            return;
        }

        // Result screens can only release WaitColl steps.
        if (_CurtEvent.Type != Tutorial_Event.eTutorial_EventType.WaitColl)
        {
            return;
        }

        IsClickNextStep = true;
        _IsWaitColl = false;
    }

    public void CallWaitCollider_InGame()
    {
        if (!_IsPlaying)
        {
            return;
        }

        if (_CurtEvent == null)
        {
            return;
        }

        // Fake in-game tutorials (stage values 102, 104, 105) and the elite-dungeon tutorial never
        // release a step from in-game collider entry.
        if (this.IsFakeInGameTutorial() == true || this.IsEliteDungeon())
        {
            return;
        }

        // Any other event type is released here, not only WaitColl steps.
        IsClickNextStep = true;
        _IsWaitColl = false;
    }

    /// <summary>
    /// 튜토리얼이 끝나서, 보상을 받으라고 팝업 을 띄워주고, 
    /// 획득하기를 누를경우 리턴해준다.
    /// </summary>
    /// <param name="actFinish"></param>
    public void CreateRewardPopUp(System.Action actFinish)
    {
        // The flag set below blocks the next tutorial's start until something else clears it.
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();

        _IsRewardPopUp = true;

        Tutorial_Base curBaseData = _tutorialBase;

        UIPopRewardGet rewardPopUp = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, actFinish, UIPopup.ePopLayer.Layer_1);
        rewardPopUp._RewardModel.SetRewardComment(DataString.GetUIString("Tutorial_Complete_Get"), string.Empty, string.Empty);
        rewardPopUp._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
        List<int> itemIdxList = new List<int>();
        List<int> itemCntList = new List<int>();

        // Null rewards and item index 0 are skipped, so the two lists stay parallel. For example,
        // rewards (501,3), null, (0,5), (700,1) produce indices [501,700] and counts [3,1].
        for (int i = 0; i < curBaseData.rewardItem.Length; i++)
        {
            Reward_Item rewardItem = curBaseData.rewardItem[i];
            if (rewardItem == null)
            {
                continue;
            }

            if (rewardItem.Reward_Item_Idx == 0)
            {
                continue;
            }

            itemIdxList.Add(rewardItem.Reward_Item_Idx);
            itemCntList.Add(rewardItem.Reward_Item_Cnt);
        }
        rewardPopUp._RewardModel.SetItem(itemIdxList.ToArray(), itemCntList.ToArray(), eBattleModeType.Non);
    }

    IEnumerator CheckNextTutorial()
    {
        // Runs after StopTutorial and waits until the reward popup flag is cleared.
        yield return new WaitWhile(() => { return SingletonMono<TutorialManager>.Instance._IsRewardPopUp; });
        eBattleModeType battleType = this.GetCurBattleModeType();


        // 스테이지내에 들어가있는 상황에는 체크를 하지 않는다
        if (IsNoUseNextTutorial(battleType))
        {
            yield break;
        }

        // Checks with curStageIdx 0, so there is no stage filter. When nothing plays and the
        // player is in the plain lobby, a lobby notice popup is shown.
        if (CheckAndPlay_Tutorial(battleType) == false)
        {
            // 로비이지만 축제 던전 상황에서는 다음 튜토리얼을 열어주지 않는다.
            if (battleType == eBattleModeType.Main_Lobby && IsMainLobby() == true)
            {
                UIManager._Instance.CreateUI(eUIPopUpContent.NoticePopTypeLobby, null);
            }

        }
    }

    bool IsNoUseNextTutorial(eBattleModeType battleType)
    {
        // The warrior-hall test relies on the enum's declaration order: every value from
        // Warrior_Hall_Main to WarriorHallOutGame_Main inclusive counts.
        return    battleType == eBattleModeType.Arena_DeathMatch
            || battleType == eBattleModeType.Story_Normal
            || battleType == eBattleModeType.Intro
            || (eBattleModeType.Warrior_Hall_Main <= battleType && battleType <= eBattleModeType.WarriorHallOutGame_Main);
    }

    eBattleModeType GetCurBattleModeType()
    {
        string stageResult = "Result";
        eBLSceneName eScene = SceneLoader.Instance.GetTargetScene();
        // In the lobby scene, the top of the popup stack decides the mode; an empty stack or a
        // Main_Lobby or Non model means Main_Lobby.
        if (eScene == eBLSceneName.main_lobby)
        {
            UIPopUpStack.StackData stackData = UIPopUpStack.GetCurrent();

            if (stackData == null || null == stackData._targetModel || stackData._targetModel.IsBattleModeType(eBattleModeType.Main_Lobby) 
                || stackData._targetModel.IsBattleModeType(eBattleModeType.Non))
            {
                return eBattleModeType.Main_Lobby;
            }

            return stackData._targetModel.GetBattleModeType();
        }
        else if (eScene.ToString().Contains(stageResult))
        {
            return eBattleModeType.Stage_Results;
        }
        else if (eScene == eBLSceneName.PVEBattle)
        {
            return eBattleModeType.Story_Normal;
        }
        else if (eScene == eBLSceneName.HeroDungeon)
        {
            return eBattleModeType.Hero_Dungeon_Book;
        }

        // In other scenes, the popup stack's top model decides the mode, with Non when the stack
        // or its model is empty.
        if (UIPopUpStack.GetCurrent() == null || null == UIPopUpStack.GetCurrent()._targetModel)
        {
            return eBattleModeType.Non;
        }

        return UIPopUpStack.GetCurrent()._targetModel.GetBattleModeType();
    }

    #region Excute Event
    void ExcuteEvent()
    {
        // Without a dialog, the event is neither shown nor passed.
        if (!_tutoDlg)
        {
            return;
        }

        TutorialExcuteLog();

        // 튜토리얼 타입이 테스트용 서버만 지원한다면,
        if (_CurtEvent.Type == Tutorial_Event.eTutorial_EventType.TestPassType)
        {
            _IsWaitColl = false;
            IsClickNextStep = true;
            return;
        }
        else
        {
            PlaySoundEff();
            // Sound plays before the dialog shows the event.
            _tutoDlg.ShowTutorial(_tutorialBase, _CurtEvent);
        }
    }

    void PlaySoundEff()
    {
        if (_CurtEvent == null)
        {
            return;
        }

        // The previous tutorial voice is stopped first, so voices never overlap.
        SingletonMono<BLAudioPlayer>.Instance.StopSound(eSoundType.voice_tutorial);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(_CurtEvent.Sound_Idx, 1.0f, false);
    }

    void CreateTutorialDialog()
    {
        // Creation happens at most once while the dialog exists.
        if (_tutoDlg)
        {
            return;
        }

        GameObject parentObj = null;
        parentObj = UIManager._Instance._tutorialParent;

        GameObject prefabObj = BLUtils.CreateGameObjectWithParent(parentObj, ConstValues.ResName._tutorialDialogueBox);
        _tutoDlg = prefabObj.GetComponent<UI_Pop_Tutorials>();
    }

    void DestroyTutorialDialog()
    {
        // The dialog is kept when the current event returns the player to the main lobby, and
        // StopTutorial then leaves it in place.
        if (CheckEndEventIsGoMainLobby())
        {
            return;
        }

        if (!_tutoDlg)
        {
            return;
        }

        // The field is nulled after the destroy so later lazy creation builds a new one.
        GameObject.Destroy(_tutoDlg.gameObject);
        _tutoDlg = null;
    }

    void TutorialExcuteLog()
    {
        string string_Log = string.Format("TUTORIAL : IDX:{0} X:{1} Y:{2} T:{3} STR:{4} RES:{5} GO:{6} BOX:{7} Delay:{8} Sound:{9} BTNType:{10} BTNIdx:{11}", 
            _CurtEvent.Idx, _CurtEvent.PosX, _CurtEvent.PosY, _CurtEvent.Type, 
            _CurtEvent.StringIdx, _CurtEvent.ResName, _CurtEvent.BattleMode,
            _CurtEvent.Box_Shape_Idx, _CurtEvent.Delay, _CurtEvent.Sound_Idx,
            _CurtEvent.Box_Shape_Idx, _CurtEvent.Button_Type_Number, _CurtEvent.Button_Idx); //유니크 해야 하므로 _CurtEvent.Idx
    }
    #endregion

    /// <summary>
    /// 튜토리얼 데이터 값 세팅
    /// </summary>
    void SetTutorialInfo(eBattleModeType eType, Tutorial_Base tutorialbase)
    {
        // Only the base row is stored; later lookups read _tutorialBase.
        _tutorialBase = tutorialbase;
    }

    //튜토리얼 플레이도 중단되고, PVE로도 들어가지 않았을경우 다시 플레이를 시도함
    public void ReplayPausedTutorial()
    {
        // GetPaused_Tutorial has already stored the found row in _tutorialBase.
        Tutorial_Base tutorial = GetPaused_Tutorial();

        // 잠시 멈춘 튜토리얼이 영웅 획득 설명보다 이전(NonUse 영향을 줌 - 타 Progress가 메인로비 배틀모드로 차지하고 있는 튜토리얼 Step도 NonUse로 판단함)
        // 및 어드벤처 활성화 튜토리얼보다 이후일 때만 재생성
        if (tutorial != null
            && tutorial.StartBattleMode != eBattleModeType.Main_Lobby
            && tutorial.StartBattleMode != eBattleModeType.Intro)
        {
            _tutorialBase = tutorial;

            int mapIdx = tutorial.Battle_Mode_Type_Value;
            // IsStoryDungeon reads the _tutorialBase just assigned. For story-dungeon tutorials
            // the shortcut gets map index 0 instead of the stage value.
            if (IsStoryDungeon())
            {
                mapIdx = 0;
            }

            // Main_Lobby was already excluded above, so only a Non start mode skips the shortcut.
            if (tutorial.StartBattleMode != eBattleModeType.Non && tutorial.StartBattleMode != eBattleModeType.Main_Lobby)
            {
                SingletonScene<ShortCutManager>.Instance.ShortCut(tutorial.StartBattleMode, null, mapIdx);
            }

            // PlayTutorial receives the start mode, so stage modes get their timer and auto-play
            // handling.
            PlayTutorial(tutorial.StartBattleMode);
        }
    }

    /// <summary>
    /// 현재 진행하는 튜토리얼이 은자의숲인지 확인
    /// </summary>
    /// <returns></returns>
    public bool IsStoryDungeon()
    {
        return (_tutorialBase.Contents_Number_Idx == eBattleModeType.Story_Normal);
    }

    /// <summary>
    /// 튜토리얼 용 맵파일은 1000번대부터 시작함
    /// </summary>
    /// <param name="MapIdx"></param>
    /// <returns></returns>
    public string GetTutorialMapName(int MapIdx)
    {
        // For example, 1001 gives "Tutorial_Map_1001".
        return string.Format("Tutorial_Map_{0}", MapIdx);
    }

    /// <summary>
    /// 스토리모드 튜토리얼이 실행되는 도중에 서버에서 보상을
    /// 입혀주도록 수정함
    /// </summary>
    public void FirstStoryModeSave()
    {
        if (IsCheatUseTutorial() == false)
        {
            return;
        }

        // 현재 튜토리얼이 스토리모드 튜토리얼이 아니라면 무시한다
        if (IsFirstStoryMode() == false)
        {
            return;
        }

        // 서버로부터 리워드 정보를 받아서 처리해줍니다.
        // 리워드, 나의 영웅 업데이트 정보를 각각 ItemInfo, MemberHeroInfo 주었으므로
        // 각각의 Query.Item.UpdateItem, Query.HeroInfo.UpdateMemberHeroInfo를 이용하여 데이터를 업데이트 해야 합니다.
        QueryData._HeroInfo.UpdateItem(QueryData._StageInfo._itemInfoDic, QueryForm.ItemUpdateType.Reward);
        QueryData._HeroInfo.UpdateMemberHeroInfo(QueryData._StageInfo._memberHeroList);
        QueryData._StageInfo.UpdateStageInfo(GameData._currentStageIdx); // 스테이지 정보까지 갱신해준다

        UIManager._Instance.UpdateTopMenu();
    }

    public void SetVisibleCollAll()
    {
        if (!IsPlaying())
        {
            return;
        }

        // Only forces blocking colliders back on while playing, and assumes the dialog exists.
        _tutoDlg.SetVisibleCollAll(true);
    }


    /// <summary>
    /// 이 함수가 호출되는 경우는 튜토리얼에서 받는 보상이 각
    /// 콘텐츠 보상으로 가기때문에 한 번이라도 로그인을 해야
    /// 이 튜토리얼이 실행된다. 때문에 이 튜토리얼이 실행되지 않았다면
    /// 말을 걸 수 없는 음유시인이 말을 걸게 하기 위해 사용한다.
    /// </summary>
    /// <returns></returns>
    public bool IsFirstStoryMode()
    {
        if (IsPlaying() == false)
        {
            return false;
        }

        if (_tutorialBase == null)
        {
            return false;
        }

        // The mode is decided by the tutorial's start battle mode, not by its progress mode.
        return (eBattleModeType.Story_Normal == _tutorialBase.StartBattleMode);
    }

    public void ContentsOpen()
    {
        // Marks the current tutorial's content as opened and requires _tutorialBase to be set.
        _tutorialBase._isOpened = true;
    }

    /// <summary>
    /// 인트로 스토리모드 인지 판별한다.
    /// </summary>
    /// <returns></returns>
    public bool IsIntroTutorial()
    {
        if (IsPlaying() == false)
        {
            return false;
        }

        if (_tutorialBase == null)
        {
            return false;
        }

        // Judged by the start battle mode being Intro.
        return (eBattleModeType.Intro == _tutorialBase.StartBattleMode);
    }

    public bool IsNonTopMenuUpdate()
    {
        // 리소스 꼬임 예방을 위해 인트로는 항상 false임 해금때까진
        return false;
    }

    public bool IsRealInGameTutorial(Tutorial_Base baseData)
    {
        if (baseData == null)
        {
            return false;
        }

        // True only for stage values 100, 101 and 103.
        if (baseData.Battle_Mode_Type_Value == minStageIdx)
        {
            return true;
        }
        else if (baseData.Battle_Mode_Type_Value == 101)
        {
            return true;
        }
        else if (baseData.Battle_Mode_Type_Value == 103)
        {
            return true;
        }

        return false;
    }

    public bool IsRealInGameTutorial_Exception(Tutorial_Base baseData)
    {
        if (baseData == null)
        {
            return false;
        }

        // The argument is only checked for null; the stage test reads _tutorialBase. Stage value
        // 103 gives false and any other value gives true.
        if (_tutorialBase.Battle_Mode_Type_Value == 103)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 400010 모래탑 진입시 파오렉스 30연타 실패(사망)시 재도전 UI를 띄워 창 전체를
    /// 막고 여기서 발생하는 이벤트는 인게임 이벤트이지만 스테이지 밖의 이벤트를
    /// 실행하게 되므로 튜토리얼에서 차단하기 위한 기능이다.
    /// </summary>
    /// <returns></returns>
    public bool IsFakeInGameTutorial()
    {
        if (IsPlaying() == false)
        {
            return false;
        }

        if (_tutorialBase == null)
        {
            return false;
        }

        // True for stage values 102, 104 and 105 while playing; CallWaitCollider_InGame ignores
        // these tutorials.
        if (_tutorialBase.Battle_Mode_Type_Value == 102)
        {
            return true;
        }
        else if (_tutorialBase.Battle_Mode_Type_Value == 104)
        {
            return true;
        }
        else if (_tutorialBase.Battle_Mode_Type_Value == 105)
        {
            return true;
        }

        return false;
    }

    public bool IsEliteDungeon()
    {
        if (IsPlaying() == false)
        {
            return false;
        }

        if (_tutorialBase == null)
        {
            return false;
        }

        // Judged by the progress battle mode, not the content number.
        if (_tutorialBase.Progress_Battle_Mode_Type_Idx == eBattleModeType.Story_Elite)
        {
            return true;
        }

        return false;
    }

    public bool IsHeroDungeon(Tutorial_Base baseData)
    {
        if (IsPlaying() == false)
        {
            return false;
        }

        if (baseData == null)
        {
            return false;
        }

        // The argument is only checked for null; the mode test reads _tutorialBase.
        if (_tutorialBase.Progress_Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon_Book
            || _tutorialBase.Progress_Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon)
        {
            return true;
        }

        return false;
    }

    bool IsDeathRoom()
    {
        // These private checks read _tutorialBase without a null check, so callers must ensure a
        // tutorial is selected.
        return (_tutorialBase.Contents_Number_Idx == eBattleModeType.Daily_Dungeon_DeathRoom);
    }

    bool IsDestroyer()
    {
        return (_tutorialBase.Contents_Number_Idx == eBattleModeType.Daily_Dungeon_Destroyer);
    }

    bool IsDailyDungeonTower()
    {
        return (_tutorialBase.Contents_Number_Idx == eBattleModeType.Daily_Dungeon_Tower_Main);
    }

    bool IsUnderDungeon()
    {
        return (_tutorialBase.Contents_Number_Idx == eBattleModeType.Undermaze_Main);
    }

    bool IsArenaExpert()
    {
        return (_tutorialBase.Contents_Number_Idx == eBattleModeType.Arena_Expert);
    }

    public bool IsDailyDungeon()
    {
        if (IsPlaying() == false)
        {
            return false;
        }

        if (_tutorialBase == null)
        {
            return false;
        }

        // Counts the death room, destroyer and tower contents.
        return IsDeathRoom() || IsDestroyer() || IsDailyDungeonTower();
    }

    /// <summary>
    /// 무한의 탑 생존모드인지 판별		
    /// </summary>
    public bool IsSurvival()
    {
        if (IsPlaying() == false)
        {
            return false;
        }

        if (_tutorialBase == null)
        {
            return false;
        }

        // Judged by a progress mode of Survival_Enter.
        return (_tutorialBase.Progress_Battle_Mode_Type_Idx == eBattleModeType.Survival_Enter);
    }

    /// <summary>
    /// 현재 진행중인 튜토리얼 모드가 Death Match인지 확인			
    /// </summary>
    /// <returns>Death Match 튜토리얼 true, 나머지 false</returns>
    public bool IsDeathMath()
    {
        if (IsPlaying() == false)
        {
            return false;
        }

        if (_tutorialBase == null)
        {
            return false;
        }

        // Judged by the content number, not the progress mode.
        return (_tutorialBase.Contents_Number_Idx == eBattleModeType.Arena_DeathMatch);
    }

    public void ShowFixedHandPoint(GameObject parent)
    {
        if (null == parent)
        {
            return;
        }

        // 현재 튜토리얼 진행상황 강제진행 값보다 작을 경우 여기서 리턴
        if (GetLastClearedTutorial() < GetLastForceTutorial())
        {
            return;
        }

        // Once the tutorial at the finger-show end index is cleared, the hand never appears again.
        if (IsClearTutorial(GetFingerShowTutorialEndIdx()))
        {
            return;
        }

        if (IsCheatUseTutorial() == false)
        {
            return;
        }

        // Created on the first call. Later calls move the same object under the new parent and
        // reactivate it.
        if (null == _FixedFinger)
        {
            _FixedFinger = BLUtils.CreateGameObjectWithParent(parent, "UI/Tutorial/UI_tutoFixedHand");
        }
        else
        {
            _FixedFinger.transform.SetParent(parent.transform);
            BLUtils.SetGameObjectActive(_FixedFinger, true);
        }
    }

    public void HideFixedHandPoint(GameObject parent)
    {
        if (null == parent)
        {
            return;
        }

        if (IsCheatUseTutorial() == false)
        {
            return;
        }

        // Only a direct child with this exact name is found, so the hand is hidden only while
        // parented under this object.
        Transform trans = parent.transform.Find("UI_tutoFixedHand");
        if (trans)
        {
            BLUtils.SetGameObjectActive(trans.gameObject, false);
        }
    }

    int GetLastForceTutorial()
    {
        const string forceTutorialEndIdx = "ForceTutorialEndIdx";
        // The same balance key is read by IsNoEventTutorial.
        int forceEndIdx = GameData.GetBalanceTableValueByInt(forceTutorialEndIdx);

        return forceEndIdx;
    }

    int GetLastClearedTutorial()
    {
        DataTable.Tutorial_Base table = GameData.GetTable<DataTable.Tutorial_Base>();
        return table.GetLastClearTutorial();
    }

    bool IsClearTutorial(int tutoIdx)
    {
        DataTable.Tutorial_Base table = GameData.GetTable<DataTable.Tutorial_Base>();
        return table.IsClearTutorial(tutoIdx);
    }

    /// <summary>
    /// 간혹 강제로 이동의 경우 _CurEvent 가 맞지 않는 경우가 있어 이를 예외처리한다.
    /// 강제적으로 다음에 진행될 WaitColl Event 를 강제로 CurEvent로 넣도록 한다.
    /// </summary>
    public void JumpToWaitCollEvent()
    {
        // Nothing changes when the current event is already a WaitColl step.
        if( SingletonMono<TutorialManager>.Instance._CurtEvent.Type == Tutorial_Event.eTutorial_EventType.WaitColl )
        {
            return;
        }

        List<Tutorial_Event> eventList = GameData.GetTable<DataTable.Tutorial_Event>().GetEventList(_tutorialBase.Idx);
        // Scans for the first WaitColl event whose Idx is greater than the current one. For
        // example, from Idx 5 in [5 Talk, 6 Click, 7 WaitColl], it sets the current event to 7,
        // the previous to 6 and _eventIdx to 2. If none is found, nothing changes.
        for( int i = 0; i < eventList.Count; ++i )
        {
            Tutorial_Event cur = eventList[ i ];
            if( cur.Idx <= _CurtEvent.Idx )
            {
                continue;
            }

            if( cur.Type != Tutorial_Event.eTutorial_EventType.WaitColl )
            {
                continue;
            }

            if( i > 0 )
                _PrevEvent = eventList[ i - 1 ];
            else
                _PrevEvent = null;

            _CurtEvent = cur;
            _eventIdx = i;
            break;
        }
    }

    /// <summary>
    /// Applies the same level, completion and sub-type filters as CheckTutorial without any mode or
    /// stage filter, and excludes Guild_Enter. It does not store the result.
    /// </summary>
    public Tutorial_Base IsAbleNextTutorial()
    {
        if (IsCheatUseTutorial() == false)
        {
            return null;
        }

        List<Tutorial_Base> list = null;
        list = GameData.GetTable<DataTable.Tutorial_Base>().GetTutorial_Base_List();

        if (list == null)
        {
            return null;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (QueryData._HeroInfo._MemberInfo.level < list[i].RequireLv)
            {
                continue;
            }

            if (IsComplete_Tutorial(list[i]._Tutorial_State == Tutorial_Base.eTutorial_State.Complete))
            {
                continue;
            }

            if (list[i].IsAbleSubType() == false)
            {
                continue;
            }

            if (list[i].StartBattleMode == eBattleModeType.Guild_Enter)
            {
                continue;
            }

            return list[i];
        }
        return null;
    }

    public void PlayIntroTutorial()
    {
        const string tutorialLoadingIdx = "TutorialLoadingIdx";
        // 인트로 튜토리얼 로딩 인덱스를 설정한다.
        _introLoadingIdx = GameData.GetBalanceTableValueByInt(tutorialLoadingIdx);

        // The star count is reset before the intro stage starts.
        GameData._battleResultData._clearStar = 0;
        // Hero setup and scene loading happen only in the server callback, and both read
        // _tutorialBase, so a tutorial must already be selected.
        Network.ServerControl._RealServer.StageStart(_introTutorialStage, result =>
        {
            List<QueryForm.HeroInfoData> playerList = GetPlayerList();//모든 병사 초기화
            LoadBattleField(eBattleModeType.Story_Normal, _introTutorialStage, GameData._leaderHeroIdx, playerList);
        });
    }

    List<QueryForm.HeroInfoData> GetPlayerList()
    {
        List<QueryForm.HeroInfoData> startPlayerInfoList = new List<QueryForm.HeroInfoData>();
        // The global hero list is cleared before MakePveUnit adds each story hero back.
        GameData._heroInfoList.Clear();
        for (int i = 0; i < _tutorialBase.Hero_Idxs.Length; i++)
        {
            startPlayerInfoList.Add(MakePveUnit(_tutorialBase.Hero_Idxs[i]));
        }
        // The first story hero becomes the leader.
        GameData._leaderHeroIdx = startPlayerInfoList[0]._heroInfo.hero_no;
        return startPlayerInfoList;
    }

    QueryForm.HeroInfoData MakePveUnit(int storyHeroIdx)
    {
        DataTable.Story_Hero_Table _table = GameData.GetTable<DataTable.Story_Hero_Table>();
        // Builds a story hero from its Story_Hero_Table row.
        Story_Hero_Table formulaData = _table.FindStory(storyHeroIdx);

        QueryForm.HeroInfoData storyHeroInfoData = QueryData._HeroInfo.CreateStoryHero(formulaData.Hero_Idx, formulaData);

        QueryForm.HeroInfoData heroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == storyHeroInfoData._heroInfo.hero_seq);
        // Copies hero_no from the owned hero with the same hero_seq, or 0 when there is none.
        storyHeroInfoData._heroInfo.hero_no = heroInfo == null ? 0 : heroInfo._heroInfo.hero_no;
        GameData._heroInfoList.Add(storyHeroInfoData);

        return storyHeroInfoData;
    }

    void LoadBattleField(eBattleModeType mode, int stageIdx, long playerNo, List<QueryForm.HeroInfoData> startPlayerInfoList)
    {
        GameData.SetupGameInfo(stageIdx, playerNo, startPlayerInfoList);

        // The scenario callback is registered before the scene load so it runs when loading
        // finishes.
        if (SingletonScene<ScenarioController>.Instance.IsUseScenario())
        {
            NormalLoading._OnLoadFinsh = SingletonScene<ScenarioController>.Instance.PlayScenario_Begin;
        }
        SceneLoader.LoadScene(UIManager._Instance.GetBattleScene(mode));
    }

    /// <summary>
    /// 계정이 처음이면 용병강림 스킬실행만 지원하고, 그 외는 모든 스킬변경 기능을 막음
    /// </summary>
    /// <param name="curStageIdx"></param>
    /// <returns></returns>
    public bool CheckNoStartEffectTutorial(int curStageIdx)
    {
        if (IsCheatUseTutorial() == false)
        {
            return false;
        }

        List<Tutorial_Base> list = null;
        list = GameData.GetTable<DataTable.Tutorial_Base>().GetTutorial_Base_List();
        // Takes the first tutorial whose stage value equals curStageIdx.
        Tutorial_Base tutorialBase = list.Find((Tutorial_Base obj) => { return (obj.Battle_Mode_Type_Value == curStageIdx); });
        if (tutorialBase == null)
        {
            return false;
        }

        if (IsComplete_Tutorial(tutorialBase._Tutorial_State == Tutorial_Base.eTutorial_State.Complete))
        {
            return false;
        }

        // Returns true only for incomplete tutorials on stage values 100, 101 or 103.
        if (IsRealInGameTutorial(tutorialBase))
        {
            return true;
        }

        return false;
    }

    public bool CheckEndEventIsGoMainLobby()
    {
        if (_tutorialBase == null || _CurtEvent == null)
        {
            return false;
        }

        Tutorial_Event ctTutoEvent = _CurtEvent;
        Tutorial_Base nextTuto = IsAbleNextTutorial();
        int forcedTutoLastIdx = GetLastForceTutorial();

        // 진행중인 튜토리얼이 강제 튜토리얼(튜토리얼 강제 진행 마지막 Idx 값)보다 큰 경우는 다음 튜토리얼 넘어가기
        // 작거나 같은 경우 해당 튜토리얼은 메인 로비 바로가기 처리하고 메인로비 떠났다 돌아오면 다음 튜토리얼 기능 활성화
        if (_tutorialBase.Idx >= forcedTutoLastIdx)
            return ctTutoEvent.Type == Tutorial_Event.eTutorial_EventType.MoveBattleMode && ctTutoEvent.BattleMode == eBattleModeType.Main_Lobby && nextTuto != null;
        else 
            return (ctTutoEvent.Type == Tutorial_Event.eTutorial_EventType.MoveBattleMode && ctTutoEvent.BattleMode == eBattleModeType.Main_Lobby) || (nextTuto != null && nextTuto.StartBattleMode == eBattleModeType.Adventure);
    }

    /// <summary>
    /// 현재 진행중인 튜토리얼이 완전 관리에 들어가있는지 확인
    /// </summary>
    /// <returns></returns>
    public bool IsPlayingForcedTutorial()
    {
        if (IsPlaying() == false || _tutorialBase == null)
        {
            return false;
        }

        // 튜토리얼 강제 진행 Idx보다 큰 경우 false - 옵션 사운드 재생 기능 열기
        int forceLiteIdx = GetLastForceTutorial();
        // An Idx equal to the force end index still counts as forced here.
        if (_tutorialBase.Idx > forceLiteIdx)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 자동을 켜주는 튜토리얼모드인지 정보제공
    /// </summary>
    /// <returns></returns>
    public bool IsAutoOnTutorial()
    {
        const string tutorialAutoOnValue = "AutoOnTutorialValue";
        int autoOnValue = GameData.GetBalanceTableValueByInt(tutorialAutoOnValue);

        if (IsPlaying() == false || _tutorialBase == null)
        {
            return false;
        }

        // For example, with an AutoOnTutorialValue of 200, stage 150 gives false, and PlayTutorial
        // then switches auto play off.
        return _tutorialBase.Battle_Mode_Type_Value >= autoOnValue;
    }

    void ForceSetHero()
    {
        // A Forceset_Hero of 0 leaves the saved hero lineup untouched.
        if (_tutorialBase.Forceset_Hero == 0)
        {
            return;
        }

        ForceSetHeros(_tutorialBase.Hero_Idxs);
    }

    string GetHerokey()
    {
        string herokey = string.Empty;
        // Elite and first-adventure tutorials are checked first, so they take the general key even
        // if a content check would match too.
        if (IsEliteDungeon() || IsFirstAdventure())
        {
            herokey = ConstValues.FileSave._file_save_select_Hero_Key;
        }
        else if (IsDailyDungeonTower())
        {
            List<Daily_Base> dailyList = GameData.GetTable<DataTable.Daily_Base>().GetTowerOfMarchList();
            // The tower key appends the Daily_Idx of the Daily_Dungeon_Tower_First entry.
            Model.Daily_Base daily = dailyList.Find(x => x.Battle_Mode_Type_Idx == (int)(eBattleModeType.Daily_Dungeon_Tower_First));
            herokey = string.Format("{0}{1}", ConstValues.FileSave._file_save_select_DailyDungeon_TowerOfMarch_Hero_Key, daily.Daily_Idx);
        }
        else if (IsDeathRoom())
        {
            herokey = ConstValues.FileSave._file_save_select_DailyDungeon_DeathRoom_Hero_Key;
        }
        else if (IsDestroyer())
        {
            herokey = ConstValues.FileSave._file_save_select_DailyDungeon_Destroyer_Hero_Key;
        }
        else if (IsUnderDungeon())
        {
            herokey = ConstValues.FileSave._file_save_select_UnderDungeon_Hero_Key;
        }
        else if (IsArenaExpert())
        {
            // Arena_Expert tutorials use an empty key.
            herokey = string.Empty;
        }
        else
        {
            herokey = ConstValues.FileSave._file_save_select_Hero_Key;
        }

        return herokey;
    }

    void ForceSetHeros(int[] units)
    {
        List<eUnitName> unitList = new List<eUnitName>();
        for (int i = 0; i < units.Length; i++)
        {
            // Zero entries are skipped and the rest are cast to eUnitName. For example, [3,0,7]
            // becomes [3,7].
            if (0 == units[i])
            {
                continue;
            }

            unitList.Add((eUnitName)units[i]);
        }

        // During the intro tutorial, nothing is saved.
        if (IsIntroTutorial() == false)
        {
            BLUtils.SaveUnitList(unitList, GetHerokey());
        }
    }

    /// <summary>
    /// 어드벤처 진입단계 튜토리얼 체크
    /// </summary>
    /// <returns></returns>
    bool IsFirstAdventure()
    {
        return (eBattleModeType.Adventure_Enter == _tutorialBase.Progress_Battle_Mode_Type_Idx);
    }

    public bool IsNoUseContent(eUIPopUpContent content)
    {
        // Game options are blocked only while a tutorial plays.
        if (content == eUIPopUpContent.GameOption)              // 게임 옵션 비활성화
        {
            if (IsPlaying() == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 튜토리얼내에 Open 컨텐츠를 가지고 있는지 체크
    /// </summary>
    /// <param name="progressBattleModeType"></param>
    /// <returns></returns>
    public bool IsUseOpenEffect(eBattleModeType progressBattleModeType)
    {
        List<Tutorial_Base> bases = GameData.GetTable<DataTable.Tutorial_Base>().GetTutorial_Base_List();
        if (bases == null || bases.Count == 0)
        {
            return false;
        }

        // 오픈이펙트가 필요한 튜토리얼을 찾는다.
        Tutorial_Base contentsTuto = bases.Find((Tutorial_Base obj) =>
        {
            return obj.Progress_Battle_Mode_Type_Idx == progressBattleModeType;
        });

        if (contentsTuto == null)
        {
            return false;
        }

        List<Tutorial_Event> evtList = GameData.GetTable<DataTable.Tutorial_Event>().GetEventList(contentsTuto.Idx);
        Tutorial_Event evtOpen = evtList.Find((Tutorial_Event obj) =>
        {
            return obj.IsUseOpenEffect();
        });

        // True when any of that tutorial's events uses the open effect.
        return !(null == evtOpen);
    }

    public void AutoPass()
    {
        // Only auto-pass events continue past this check.
        if (!_CurtEvent.IsAutoPass())
        {
            return;
        }
        IsClickNextStep = true;

        // A Battle_Mode_Type_Value of 0 means plain advance. Otherwise the value is used as the
        // Idx of a later event to jump to.
        if (_CurtEvent.Battle_Mode_Type_Value == 0)
        {
            return;
        }

        List<Tutorial_Event> eventList = GameData.GetTable<DataTable.Tutorial_Event>().GetEventList(_tutorialBase.Idx);
        // For example, from event Idx 10 with value 14, the loop finds event 14 at position i and
        // stores it with _eventIdx = i. The loop's increment then continues from position i+1.
        for (int i = 0; i < eventList.Count; i++)
        {
            Tutorial_Event cur = eventList[i];
            if (cur.Idx <= _CurtEvent.Idx)
            {
                continue;
            }

            if (cur.Idx != _CurtEvent.Battle_Mode_Type_Value)
            {
                continue;
            }

            if (i > 0)
                _PrevEvent = eventList[i - 1];
            else
                _PrevEvent = null;

            _CurtEvent = cur;
            _eventIdx = i;
            break;
        }
    }

    /// <summary>
    /// Caches only a true result. Once every tutorial is complete, the table is not scanned again.
    /// </summary>
    bool _isAllClearTutorial = false;

    /// <summary>
    /// 기록 튜토리얼이 모든 튜토리얼을 클리어했는지 체크
    /// </summary>
    /// <returns></returns>
    public bool IsAllClearTutorial()
    {
        if (IsCheatUseTutorial() == false)
        {
            return false;
        }

        if (_isAllClearTutorial)
        {
            return true;
        }

        List<Tutorial_Base> bases = GameData.GetTable<DataTable.Tutorial_Base>().GetTutorial_Base_List();
        // All rows must be Complete. An empty table counts as all clear.
        foreach (Tutorial_Base baseInfo in bases)
        {
            if (baseInfo._Tutorial_State != Tutorial_Base.eTutorial_State.Complete)
            {
                return false;
            }
        }

        _isAllClearTutorial = true;
        return _isAllClearTutorial;
    }

    /// <summary>
    /// 튜토리얼 스킵버튼 숨김
    /// </summary>
    public void HideSkip()
    {
        if (_tutoDlg)
        {
            _tutoDlg.HideSkip();
        }
    }

    /// <summary>
    /// 팝업 튜토리얼 키고끄기
    /// </summary>
    /// <param name="show"></param>
    public void ShowDlg(bool show)
    {
        if (_tutoDlg)
        {
            // Toggles the dialog's active state without destroying it.
            BLUtils.SetGameObjectActive(_tutoDlg.gameObject, show);
        }
    }
}
