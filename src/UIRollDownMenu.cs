/*
 * Drives the main lobby's roll-down menu of content buttons. It shows, enables or hides each
 * serialized button by its battle mode, sets notice badges from several managers, fills numbered
 * event slots from the event list, and routes clicks to popups, often after a server request.
 * Setup refreshes buttons and badges, builds the event slots and caches the UIMainLobby that
 * CheckMainLobbyBtnPress consults. Most click handlers go through EnterContents, which runs the
 * team-level check, then the animation-press guard, then the per-mode action.
 */
using System.Collections;
using System.Collections.Generic;
 using UnityEngine;

public class UIRollDownMenu : UIBaseModel
{
    /// <summary>
    /// One menu entry; _battletype is the key that FirstOpenButton searches on and that decides
    /// visibility, the open state and which badge source applies.
    /// </summary>
    [System.Serializable]
    public struct ButtonInfo
    {
        public UIButton     _button;
        public GameObject   _able;
        public GameObject   _disable;
        public GameObject   _notice;
        public GameObject   _openEffect;
        public eBattleModeType _battletype;
    }

    /// <summary>
    /// One event slot; CreateEventButtonList fills slots by the event's 1-based formation index.
    /// </summary>
    [System.Serializable]
    public struct EventButtonInfo
	{
        public GameObject           _object;
        public DownLoadTextureSave  _icon;
        public UILabel              _label;
        public GameObject           _notice;
    }

    public List<ButtonInfo>      _ButtonList;
    public List<EventButtonInfo> _EventButtonList;
    public UIWidget              _anchorWidjet;

	/// <summary>
	/// Filled only in Setup; until then CheckMainLobbyBtnPress always reports no press in progress.
	/// </summary>
	private UIMainLobby _mainLobby;	

    public void FirstOpenButton(eBattleModeType battleModeType)
    {
        StartCoroutine(IEnum_FirstOpenButton(battleModeType));
    }

    /// <summary>
    /// Plays the open animation only while the tutorial cheat is on, waiting the clip's current
    /// play time plus 0.5 s before stopping it; otherwise it just yields one frame.
    /// </summary>
    private IEnumerator IEnum_FirstOpenButton(eBattleModeType battleModeType)
    {
        if(SingletonMono<TutorialManager>.Instance.IsCheatUseTutorial())
        {
            // List.Find returns a default struct (all fields null) when no entry has this battle
            // type.
            ButtonInfo info = _ButtonList.Find(obj => obj._battletype == battleModeType);

            Animator anim = info._openEffect.GetComponentInParent<Animator>();
            AnimatorWrapper.Play(anim, "UI_Ani_Mainlobby_Open");

            float revisionTime = 0.5f;
            yield return new WaitForSeconds(AnimatorWrapper.GetCurrentAnimationPlayTime(anim) + revisionTime);

            AnimatorWrapper.Stop(anim);
        }
        yield return null;
    }

    public void UpdateButton()
    {
        // ForEach hands each delegate a copy of the struct, but its fields reference scene
        // objects, so the SetActive calls still reach the real buttons.
        _ButtonList.ForEach(delegate (ButtonInfo obj)
        {
            // With the lobby cheat active every button is enabled, skipping the show and open
            // checks.
            if (true == DevCheatMainLobby.IsActiveCheat())
            {
                SetAbleButton(ref obj, true);
                return;
            }
            
            CompareSetButtonAble(obj, obj._battletype);
        });
    }

    /// <summary>
    /// A button that should not show has its parent hidden and its able state left untouched;
    /// otherwise the open state comes from team level.
    /// </summary>
    private void CompareSetButtonAble(ButtonInfo buttonInfo,eBattleModeType battleType)
    {
        bool showButton = BLUtils.IsShowMainLobbyButton(battleType);

        if(false == showButton)
        {
            BLUtils.SetGameObjectActive(buttonInfo._button.transform.parent.gameObject,false);
            return;
        }

        bool isOpen = BLUtils.IsOpenContentsBaseTeamLevel(battleType);

        // Mode 0 always keeps the team-level result; any other mode under the tutorial cheat uses
        // tutorial completion instead.
        if (0 != battleType &&
            SingletonMono<TutorialManager>.Instance.IsCheatUseTutorial())
            isOpen = BLUtils.IsComplete_Tutorial(battleType);

        SetAbleButton(ref buttonInfo, isOpen);
    }

    /// <summary>
    /// Toggles the button object, its isEnabled flag and the able/disable overlays together, so the
    /// two overlays stay opposite. Each call also hides the open effect.
    /// </summary>
    private void SetAbleButton(ref ButtonInfo obj, bool isAble)
    {
        // Without a button nothing is changed, not even the overlays.
        if (null == obj._button)
            return;

        if (obj._button.gameObject)
        {
            obj._button.gameObject.SetActive(isAble);
        }

        if (obj._button)
        {
            obj._button.isEnabled = isAble;
        }

        if (obj._disable)
        {
            obj._disable.SetActive(!isAble);
        }

        if (obj._able)
        {
            obj._able.SetActive(isAble);
        }

        if (obj._openEffect)
        {
            obj._openEffect.SetActive(false);
        }
    }


    public void UpdateNoti()
    {
        // Every badge is cleared first so that modes without a badge source stay off.
        _ButtonList.ForEach(delegate (ButtonInfo obj)
            {
                obj._notice.SetActive(false);
            }
        );

        // Each mode reads its own source; a Quest_Enter entry matches none of the later branches,
        // so only its quest badge is set.
        _ButtonList.ForEach(delegate (ButtonInfo obj)
        {
            if (obj._battletype == eBattleModeType.Quest_Enter)
            {
                obj._notice.SetActive(SingletonMono<QuestProcessMgr.CheckUpdateEvent>.Instance._QueCheckUpdateQuest.IsNotiQuest());
            }
            if (obj._battletype == eBattleModeType.Achievement_Enter)
            {
                obj._notice.SetActive(SingletonMono<QuestProcessMgr.CheckUpdateEvent>.Instance._QueCheckUpdateQuest.IsNotiAchievement());
            }
            else if (obj._battletype == eBattleModeType.Hero_Enter)
            {
                obj._notice.SetActive(UIContentChecker.AllHeroNotice());
            }
            else if (obj._battletype == eBattleModeType.Inverntory_Enter)
            {
                obj._notice.SetActive(UIContentChecker.InvenGetNewBox());
            }
            else if (obj._battletype == eBattleModeType.Event_Enter)
            {
                obj._notice.SetActive(SingletonMono<EventNoticeManager>.Instance.IsTabEventNoti());
            }
            else if (obj._battletype == eBattleModeType.Gacha_Box_Enter)
            {
                obj._notice.SetActive(QueryData._Gacha.IsGetNewGacha());
            }
            else if (obj._battletype == eBattleModeType.Friend_Enter)
            {
                obj._notice.SetActive(FriendControll._Instance._FriendSystem.IsNoti());
            }
            else if (obj._battletype == eBattleModeType.HeroDungeonBook_Enter)
            {
                obj._notice.SetActive(QueryData._HeroBookBuffInfo.IsNoti());
            }
            else if (obj._battletype == eBattleModeType.Normal_Shop_Normal)
            {
                obj._notice.SetActive(GameData.GetTable<DataTable.Shop_Base_Info>().IsNoti());
            }
            else if ( obj._battletype == eBattleModeType.Library_Main )
			{
                obj._notice.SetActive(SingletonScene<ScenarioController>.Instance.IsNoti());
            }
        });
    }

    #region SHOW_UICONTENT

    /// <summary>
    /// Same refresh as Setup but without rebuilding event slots or caching the lobby.
    /// </summary>
    public void SetPopMainLobbyStyle()
    {
        gameObject.SetActive(true);

        UpdateButton();
        UpdateNoti();
    }

    public void SetPopupStyle()
    {
        gameObject.SetActive(false);
    }

    public void SetPopBattleStyle()
    {
        gameObject.SetActive(false);
    }

    #endregion

    #region BUTTON_EVENT

    public void BtnInven()
    {
        EnterContents(eBattleModeType.Inverntory_Enter);
    }    

    public void BtnHeroList()
    {
        EnterContents(eBattleModeType.Hero_Enter);
    }

    /// <summary>
    /// Requests the stage list and opens the hero list once it returns; the result string is
    /// ignored.
    /// </summary>
    void QueryStageInfo()
    {
        Network.ServerControl._RealServer.StageList(delegate (string result)
        {
            CreatePopHeroList();
        });
    }

    private void CreatePopHeroList()
    {
        UIManager._Instance.CreateUI(eUIPopUpContent.HeroList);
    }

    public void BtnHeroDungeonBook()
    {
        EnterContents(eBattleModeType.HeroDungeonBook_Enter);
    }

    public void BtnFriend()
    {
        EnterContents(eBattleModeType.Friend_Enter);
    }

    public void BtnAchievement()
    {
        EnterContents(eBattleModeType.Achievement_Enter);
    }
    
    /// <summary>
    /// With no stage clear info cached, the stage list is fetched first and the popup opens in that
    /// callback; otherwise the popup opens at once.
    /// </summary>
    void CreateQuestPop(eUIPopUpContent contentType)
    {
        if (0 == QueryData._StageInfo._stageClearInfo.Count)
        {
            Network.ServerControl._RealServer.StageList(delegate (string result2)
            {
                // The completion check gets an empty callback, and the popup is created right
                // after the call rather than inside it.
                QuestProcessMgr.Check_EnterMainLobby_Complete(delegate ()
                {

                });
                
                UIManager._Instance.CreateUI(contentType);
            });
        }
        else
        {
            QuestProcessMgr.Check_EnterMainLobby_Complete(delegate ()
            {

            });

            UIManager._Instance.CreateUI(contentType);
        }
    }

    /// <summary>
    /// Routes to the same mode as BtnAchievement.
    /// </summary>
    public void BtnQuestEtc()
    {
        EnterContents(eBattleModeType.Achievement_Enter);
    }

    public void BtnQuestDaily()
    {
        EnterContents(eBattleModeType.Quest_Enter);
    }

    public void BtnEvent()
    {
        EnterContents(eBattleModeType.Event_Enter);
    }

    /// <summary>
    /// Skips the team-level check used by EnterContents; only the animation-press guard applies.
    /// The slot index comes from the clicked object's name.
    /// </summary>
    public void BtnEventSmall(GameObject clickObj)
    {
        if (true == CheckMainLobbyBtnPress())
            return;

        int eventBtnIdx = GetEventBtnIdx(clickObj);
        UIManager._Instance.CreateEventSmall(null, delegate
        {
            // The close callback hides the clicked slot and shows the end message.
            clickObj.SetActive(false);
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Attack_Power_ProgressTime_End"));
        }, eventBtnIdx);
    }

    /// <summary>
    /// For each event, finds a scene object named after its pop type and refreshes the component of
    /// that same type name. Events without a matching object are skipped.
    /// </summary>
    public void UpdateOpenedEventPop()
    {
        var list = QueryData._EventInfo._EventBaseInfo;
        list.ForEach(delegate(PacketModel.EventBaseInfo obj)
        {
            string typeName = SingletonMono<EventController>.Instance.GetPopType((EventSystem.eventPopType)obj.event_idx);
            var uIObj       = GameObject.Find(typeName);

            if (uIObj)
            {
                // ui_attach 0 means the multi-part base popup (RefreshUI); any other value means
                // the single popup (UpdateGrid).
                if (0 == obj.ui_attach)
                {
                    UI_Pop_Event_Base uiEvent = uIObj.GetComponent(typeName) as UI_Pop_Event_Base;
                    if (uiEvent != null)
                    {
                        uiEvent.RefreshUI();
                    }
                }
                else
                {
                    UI_Pop_Event_Base_Single uiEvent = uIObj.GetComponent(typeName) as UI_Pop_Event_Base_Single;
                    if (uiEvent != null)
                    {
                        uiEvent.UpdateGrid();
                    }
                }
            }
        });
    }


    /// <summary>
    /// btnIdx is 1-based: formation index 1 fills infoList[0]. Hidden events return early and never
    /// deactivate a slot.
    /// </summary>
    void SetEventButton(int btnIdx, bool isShow, bool isNoti, string text, string resUrl, int resVer,List<EventButtonInfo> infoList )
    {
        // Any exception, such as an index outside the list or a null field, ends the remaining
        // steps and is swallowed, so a slot may be left partly set.
        try
        {
            if (false == isShow)
                return;

            infoList[btnIdx - 1]._object.SetActive(isShow);
            infoList[btnIdx - 1]._label.text = text;
            infoList[btnIdx - 1]._notice.SetActive(isNoti);
            infoList[btnIdx - 1]._icon.AutoDownLoadAndAttachTex(resUrl
                                                                , resVer.ToString()
                                                                , infoList[btnIdx - 1]._icon.gameObject);
        }
        catch
        {

        }
    }

    /// <summary>
    /// Reads the number after the first underscore: a button named "Event_3" yields 3. A name with
    /// no underscore yields 0.
    /// </summary>
    private int GetEventBtnIdx(GameObject objEventBtn)
    {
        string[] chopString = objEventBtn.name.Split('_');
        if (null == chopString || 2 > chopString.Length)
            return 0;

        // Convert.ToInt32 throws FormatException if that part is not numeric.
        return System.Convert.ToInt32(chopString[1]);
    }

    /// <summary>
    /// Disables lobby screen movement before opening the dev popup with the action's current
    /// content type.
    /// </summary>
    private void ShowDevPop()
    {
        var btnAction = Object.FindObjectOfType<UIMainLobbyBtnAction>();
        if (null != btnAction)
        {
            btnAction.SetScreenMoveActive(false);
            BLUtils.DevPop(btnAction.InitContentType);
        }
    }

    /// <summary>
    /// Like BtnPiece, this opens its popup with only the press guard and no team-level check.
    /// </summary>
    public void BtnCrest()
    {
        if (true == CheckMainLobbyBtnPress())
            return;

        UIManager._Instance.CreateUI(eUIPopUpContent.SlateCrest);
    }

    public void BtnPiece()
    {
        if (true == CheckMainLobbyBtnPress())
            return;

        UIManager._Instance.CreateUI(eUIPopUpContent.PieceInven);
    }
    
    public void BtnGameStore()
    {
        EnterContents(eBattleModeType.Normal_Shop_Normal);
    }

    public void BtnLibrary()
    {
        EnterContents(eBattleModeType.Library_Main);
    }

    public void BtnGuildTower()
    {
        EnterContents(eBattleModeType.Guild_Enter);
    }

    public void BtnGacha()
    {
        EnterContents(eBattleModeType.Gacha_Box_Enter);
    }

    void OnPopExit()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
    }
    #endregion

    /// <summary>
    /// Buttons and badges are refreshed before event slots are built; the lobby reference is looked
    /// up only once and reused afterwards.
    /// </summary>
    public void Setup()
    {
        gameObject.SetActive(true);

        UpdateButton();
        UpdateNoti();
        CreateEventButtonList();

        if (null == _mainLobby)
        {
            _mainLobby = FindObjectOfType<UIMainLobby>();
        }
    }

    /// <summary>
    /// True while the lobby's button action waits on an animation; click handlers use it to ignore
    /// presses during that time.
    /// </summary>
    public bool CheckMainLobbyBtnPress()
    {
        if (null == _mainLobby)
            return false;

        return _mainLobby._btnAction.IsWaitingAnimation();
    }
    
    /// <summary>
    /// Falls back to the serialized slot list when none is given, so another menu can reuse the
    /// same fill logic with its own slots.
    /// </summary>
    public void CreateEventButtonList(List<EventButtonInfo> infoList = null)
    {
        List<EventButtonInfo> temp = null==infoList ? _EventButtonList : infoList;

        var eventList = QueryData._EventInfo._EventBaseInfo;
        eventList.ForEach(delegate (PacketModel.EventBaseInfo obj)
        {
            // An event gets a slot only if it is a button type and the current time lies within
            // its exposure window.
            if (SingletonMono<EventController>.Instance.IsButtonType(obj.event_idx) &&
                SingletonMono<EventController>.Instance.IsExposureTime(obj.event_exposure_start_time, obj.event_exposure_end_time))
            {
                //버튼 이벤트 노티 갱신
                SingletonMono<EventNoticeManager>.Instance.UpdateEventNoti((EventSystem.eventPopType)obj.event_idx);
                //버튼 생성
                SetEventButton(obj.event_exposure_formation_idx,
                    SingletonMono<EventController>.Instance.IsUseEvent(obj.event_idx),
                    SingletonMono<EventNoticeManager>.Instance.IsEventNoti((EventSystem.eventPopType)obj.event_idx),
                    obj.tab_text, obj.resource_url, obj.resource_ver,temp);
            }
        });
    }

    /// <summary>
    /// The team-level check runs before the press guard, so the low-level warning appears even
    /// while an animation is pending. Modes with no case here do nothing.
    /// </summary>
    public void EnterContents(eBattleModeType battleModeType)
    {
        if (false == BLUtils.IsOpenContentsBaseTeamLevel(battleModeType)) {
            BLUtils.CreateContentTeamLevelLowWarning(battleModeType);
            return;
        }

        if (true == CheckMainLobbyBtnPress())
            return;

        switch (battleModeType)
        {
            case eBattleModeType.Hero_Enter:
                // Chains two requests: hero infos, then the stage list, then the hero list popup.
                Network.ServerControl._RealServer.HeroInfos(delegate(string result)
                {
                    QueryStageInfo();
                });
                break;
            case eBattleModeType.Inverntory_Enter:
                UIManager._Instance.CreateUI(eUIPopUpContent.Inven);
                break;
            case eBattleModeType.Friend_Enter:
                {
                    UIManager._Instance.CreateFriendPopup();
                }
                break;
            case eBattleModeType.Event_Enter:
                UIManager._Instance.CreateEvent();
                break;
            case eBattleModeType.Gacha_Box_Enter:
                {
                    SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_Voice_NpcRena_Summons_01, 1.0f);

                    UIManager._Instance.CreateUI(eUIPopUpContent.Gacha);
                    break;
                }
            case eBattleModeType.Achievement_Enter:
                // Achievement and daily quests share this path and differ only in the popup passed
                // to CreateQuestPop after the quest list returns.
                Network.ServerControl._RealServer.QuestList(delegate (string result)
                {
                    CreateQuestPop(eUIPopUpContent.QuestEtc);
                });
                break;
            case eBattleModeType.Quest_Enter:
                Network.ServerControl._RealServer.QuestList(delegate (string result)
                {
                    CreateQuestPop(eUIPopUpContent.QuestDaily);
                });
                break;

            case eBattleModeType.Guild_Enter:
                UIManager._Instance.EnterGuild();
                break;
            
            case eBattleModeType.Library_Main:
                {
                    // The voice line and the library popup wait until the library info request
                    // returns.
                    Network.ServerControl._RealServer.LibaryInfo(result => {
                        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_Voice_NpcRena_Library, 1.0f);
                        UIManager._Instance.CreateUI(eUIPopUpContent.Library);
                    });
                    break;
                }

            case eBattleModeType.Normal_Shop_Normal:
                {
                    // The normal store popup opens only after the default shop list request
                    // returns.
                    Network.ServerControl._RealServer.ShopDefaultList(1, delegate (string result)
                    {
                        UIManager._Instance.CreateStorePopup(eStoreType.Normal, eStoreCategory.General);
                    });
                }
                break;
            case eBattleModeType.HeroDungeonBook_Enter:
            {
                UIManager._Instance.CreateUI(eUIPopUpContent.HeroDungeonBookLobby);
                break;
            }
        }
    }
}
