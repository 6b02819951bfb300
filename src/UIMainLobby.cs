/*
 * Main lobby screen: on each entry it rebuilds the lobby buttons, starts the quest, mail and
 * tutorial checks, and refreshes the menus, music and displayed hero. Other code can set the
 * static StartCallBtnFun to request one button action right after entry. When it is set, Show
 * hides the lobby, switches the menus to battle style, runs the matching action once and clears
 * the request. A lobby-notice server call returns through a callback that sets the content red
 * dots, the mail dot, the player info and the banner. The button Setup in Show must come before
 * these red-dot updates, which loop over the buttons it finds.
 */
using UnityEngine;
using System.Collections;
using Network;
using DataTable;
using System;
using EventSystem;
using System.Collections.Generic;

public class UIMainLobby : UIBaseModel
{
    public UIMainLobbyBtnAction _btnAction;
    public UIManinLobbyBanner _lobbyBanner;
    public UISprite _heroSpr;

    /// <summary>
    /// Start calls Show(false) so the full setup runs even though the object is already active.
    /// </summary>
    private void Start()
    {
        //이벤트 정보 초기화.. 로그인후 다시 이용할 수 있도록 초기화 시키고..화면에 진입했을때 정보 갱신함.
        SingletonMono<EventController>.Instance.ClearClientTable();
        // 튜토리얼 체크
        SingletonMono<TutorialManager>.Instance.CheckAndRePlay_Tutorial();

        UIManager._Instance.SetupTopMenu();
        UIManager._Instance.SetRollDownMenuMainLobbyStyle();
        Show(false);
    }

    //----------------------------------------------------------------------------------------------------------------
    //----------------------------------------------------------------------------------------------------------------
    static public string StartCallBtnFun;
    /// <summary>
    /// Rebuilt on each pending request; maps the name held in StartCallBtnFun to a button action.
    /// </summary>
    private Dictionary<string, Action> _callBtnFunctions;

    //----------------------------------------------------------------------------------------------------------------
    public void Show(bool checkOverView = true)
    {
        // Show() with the default argument does nothing when the lobby is already visible, while
        // Show(false) always re-runs the setup.
        if (checkOverView && this.gameObject.activeInHierarchy) return;

		this.gameObject.SetActive(true);

        // Setup rebuilds the buttons and clears the waiting flag, and InitContentType also reverts
        // any pressed effect and re-enables screen movement.
        _btnAction.Setup();
        _btnAction.InitContentType();


        Check_EnterMainLobby();

        SingletonScene<ToolTipManager>.Instance.HideToolTip();
        // Runs before the notice popup and the tutorial hand pointer are created, so a pending
        // action takes over straight after setup.
        CheckStartBtnCallFun();

        CheatManager.LoadUserSetting();
        Singleton<AlarmEventController>._Instance.SetUpEnterMainLobby();

        UIManager._Instance.CreateUI(eUIPopUpContent.NoticePopTypeLobby);
        SingletonMono<EventController>.Instance.StartUpdateBaseInfo();

        SingletonMono<TutorialManager>.Instance.ShowFixedHandPoint(UIManager._Instance.GetButton(eBattleModeType.Story_Normal));


        SetBGM();
        SetMainHero();
    }

    //----------------------------------------------------------------------------------------------------------------
    public void SetMainHero()
    {
        BLUtils.SetHeroIllustSprite(_heroSpr, (eUnitName)QueryData._HeroInfo._MemberInfo.delegate_hero_idx);
    }

    //----------------------------------------------------------------------------------------------------------------
    void SetBGM()
    {
        // The skip flag suppresses the lobby music for a single entry and is cleared as it is
        // used.
        if (GameData._IsMainLobbyBGMSkip)
        {
            GameData._IsMainLobbyBGMSkip = false;
        }
        else
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby, 1f);
        }
    }
    //----------------------------------------------------------------------------------------------------------------
    //----------------------------------------------------------------------------------------------------------------
    public GameObject GetButton(eBattleModeType type)
    {
        return _btnAction.GetContentType(type);
    }

    //----------------------------------------------------------------------------------------------------------------
    public void MainLobbyBtnReset()
    {
        if (_btnAction != null)
            _btnAction.AnimationReset();
    }
    //----------------------------------------------------------------------------------------------------------------
    //----------------------------------------------------------------------------------------------------------------
    private void CheckStartBtnCallFun()
    {
        // With no pending request, the lobby stays as it is.
        if (StartCallBtnFun == null) return;

        SetLoadingStyle();
        SetCallBtnFunction();
        RunCallBtnFunction(StartCallBtnFun);
        // Cleared after running so the next entry does not repeat the action; IsPveToAdventure can
        // only report the request until this point.
        StartCallBtnFun = null;
    }

    //----------------------------------------------------------------------------------------------------------------
    private void SetCallBtnFunction()
    {
        _callBtnFunctions = new Dictionary<string, Action>();
        _callBtnFunctions.Add("BtnExplore", _btnAction.BtnExplore);
        _callBtnFunctions.Add("MoveExploreWithMapStageInfo", _btnAction.MoveExploreWithMapStageInfo);
        _callBtnFunctions.Add("BtnHeroHall", _btnAction.BtnHeroHall);
        _callBtnFunctions.Add("BtnDailyDungeon", _btnAction.BtnDailyDungeon);
        _callBtnFunctions.Add("BtnSurvival", _btnAction.BtnSurvival);
        _callBtnFunctions.Add("PvpDeathmatchMainLobby", _btnAction.PvpDeathmatchMainLobby);
        _callBtnFunctions.Add("PvpTagmatchMainLobby", _btnAction.PvpTagmatchMainLobby );
        _callBtnFunctions.Add("BtnUnderDungeon", _btnAction.BtnUnderDungeon);
        _callBtnFunctions.Add("BtnHeroDungeon", _btnAction.BtnHeroDungeon );
    }

    public static bool IsPveToAdventure()
    {
        // True only while a pending request names BtnExplore.
        return "BtnExplore" == StartCallBtnFun;
    }

    //----------------------------------------------------------------------------------------------------------------
    private void RunCallBtnFunction(string functionKey)
    {
        // An unknown key runs nothing.
        if (_callBtnFunctions.TryGetValue(functionKey, out var func))
        {
            func();
        }
    }

    //----------------------------------------------------------------------------------------------------------------
    private void SetLoadingStyle()
    {
        Hide();
        UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.Battle);
        UIManager._Instance._MainLobbyRollDownMenu.SetPopBattleStyle();
    }

    private void Check_EnterMainLobby()
    {
        //퀘스트관련 내용은 다른곳에서 들어오는 내용이 장르별로 달라 각각의 경우 메소드를 호출하고, 퀘스트 처리는 
        //공통 메소드를 호출하도록 수정함. Refresh 작업의 경우 각각의 메소드에서 처담.
        StartCoroutine(Check_EnterMainLobby_Quest(() =>
        {
            UIManager._Instance._MainLobbyRollDownMenu.UpdateNoti();
        }));

        StartCoroutine(Check_EnterMainLobby_MailAndFrined(() =>
        {
        }));

        // Started by name rather than from an IEnumerator.
        StartCoroutine("Check_EnterMainLobby_Tutorial");

        //튜토리얼 관련해서 화면이 이동 후 처리되어서 여기서 거르지 않으면 튜토리얼 화면이 여러번 보여진다.
        //가운데에서 raycast를 막고 있어 이후 화면에 터치가 되지 않는다.
        //화면 이동이 완료된 후 처리하도록 변경함.
        if(!SingletonMono<TutorialManager>.Instance.IsNonTopMenuUpdate() ) 
            UIManager._Instance.UpdateTopMenu();
    }

    private IEnumerator Check_EnterMainLobby_Quest(Action actRefresh)
    {
        // If quest data is not ready, this waits a single frame and then carries on regardless.
        if( !QueryData._QuestInfo._InitComplete )
            yield return null;

        QuestProcessMgr.Check_EnterMainLobby_Complete(() =>{
            actRefresh();
        });
    }

    private IEnumerator Check_EnterMainLobby_Tutorial()
    {
        // 튜토리얼 체크
        yield return new WaitForEndOfFrame();

        // This runs after the current frame has rendered, so the rest of Show has already run in
        // that frame.
        if (SingletonMono<TutorialManager>.Instance.IsMainLobby())
            SingletonMono<TutorialManager>.Instance.CheckAndPlay_Tutorial(eBattleModeType.Main_Lobby, 0);

        // The screen-moving flag is cleared whether or not a tutorial played.
        SingletonMono<TutorialManager>.Instance.IsScreenMoving = false;
    }

    /// <summary>
    /// Sends the lobby-notice request; the refresh work all happens in its callback.
    /// </summary>
    private IEnumerator Check_EnterMainLobby_MailAndFrined(Action actRefresh)
    {
        //로비배너 정보
        ServerControl._RealServer.LobbyNotice((result)=>
        {
            // Skips all the lobby refresh work when the button action's _mainLobby reference is
            // null.
            if (null == _btnAction._mainLobby) { return; }

            SetBtnRedAlarm();
            CheckMailNoti();

            //메일, 친구
            UIManager._Instance._TopMenu.SetPlayerInfo();

            UIManager._Instance._MainLobbyRollDownMenu.UpdateNoti();

            //로비배너
            _lobbyBanner.Setup( QueryData._HeroInfo._lobbyBannerInfo );
        });
    
        // The coroutine finishes one frame later without waiting for the reply, so the callback
        // can run after it has ended.
        yield return null;
    }
    //----------------------------------------------------------------------------------------------------------------
    //----------------------------------------------------------------------------------------------------------------
    //하단버튼 챌린지모드 복구
    private void SetBtnRedAlarm()
    {
        _btnAction.SetRedAlarm(eBattleModeType.Story_Normal, QueryData._StageInfo.IsNoti());
        _btnAction.SetRedAlarm(eBattleModeType.Daily_Dungeon_Main, QueryData._DailyDungeon.IsNoti() );
        _btnAction.SetRedAlarm(eBattleModeType.Arena_Main, QueryData._Pvp.IsNoti(eBattleModeType.Arena_Main));
        _btnAction.SetRedAlarm(eBattleModeType.Warrior_Hall_Main, false);
        // The challenge button shows a red dot when either the survival or the under-dungeon
        // content has a notice; the warrior hall dot is always switched off.
        _btnAction.SetRedAlarm(eBattleModeType.Challenge_Main, QueryData._SurvivalInfo.IsNoti() || QueryData._UnderDungeonInfo.IsNoti());
    }

    private void CheckMailNoti()
    {
        UIManager._Instance._TopMenu.IsActiveMailRedDotNoti(QueryData._MailInfo.IsNoti());
    }
}
