/*
 * Drives a Unity panel for placing crests into slate slots on numbered tabs. Setup reads the crest
 * info from QueryData, builds the tabs, binds the slates to the active tab and shows the summed
 * crest properties. A slate click is handled by the slate's status: an equipped slate opens a
 * remove popup, a locked one opens an unlock popup, and an empty one takes the crest selected in
 * the inventory. Local edits mark slates as changed until SaveSlate or ExitSaveSlate sends the
 * changed "slot-crest" pairs through RuneSave and then calls Save on every slate. Switching tabs
 * or exiting with unsaved changes asks whether to save or discard them first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using QueryForm;
public class SlateArrangeMent : UIBaseModel
{

    /// <summary>
    /// Slot views for the active tab; SetAllPropery sorts this list in place by _slateSlotIndex.
    /// </summary>
    public List<SlateModel> _slates;
    /// <summary>
    /// Tab views in list order; list position i is tab number i + 1, which is why SetupNowSelectTab
    /// reads index idx - 1.
    /// </summary>
    public List<SlateTabModel> _slateTabs;

    public GameObject _btnSaveSlate;
    public GameObject _btnCantSaveSlate;

    public UILabel _properyLabel;
    public UILabel _slateInitCost;

    public UIInput _inputSlateName;
    public UISprite _inputSlatNumber;
    public CrestInven _crestInven;

    public GameObject _activeOffset;
    public GameObject _screenBlocker;
    public GameObject _hideSlateArrangeMent;
    public GameObject _slateBase;
    public UIButtonToogle _btnRestore;
    public UIScrollView _propertyScrollView;
    public GameObject _buffNone;
    public Transform _limitBottomPosition;
    /// <summary>
    /// Holds the 1-based tab number: it is compared with tab._TabIndex and sent as the page index
    /// to RuneSave, RuneReset and RunePageNameChange.
    /// </summary>
    int _activeTabIndex = 0;
    /// <summary>
    /// Static hook that OnClickSlate invokes after every slate click, whatever the slate's status.
    /// </summary>
    public static Action _actOnclick;
    public SlateTabModel _currentSlateTab { get; set; }

    /// <summary>
    /// The lock-info or delete popup currently shown; popup result callbacks clear it, and
    /// DestorySlateInfoPop destroys it.
    /// </summary>
    GameObject _slateInfoPop;
    Crest _crestUserInfo;

    /// <summary>
    /// Set only by SetActive; InsertSlate ignores every request while it is false.
    /// </summary>
    bool _isActive;
    #region ActiveCallback
    public void SetActive(bool bActive,bool isTween = true)
    {
        _isActive = bActive;
        if (bActive)
        {
            SetContentTitle(eBattleModeType.Rune_Main);
        }       
        _activeOffset.SetActive(bActive);
    }
    #endregion

    #region Setup
    /// <summary>
    /// _crestUserInfo must be cached before InitSlateTabs, because SetupSlateTab and SetSlateName
    /// read it.
    /// </summary>
    public void Setup(int activeTabIndex)
    {
        SetScreenBlock(false);
        _crestUserInfo = QueryData._CrestInfo;
        InitSlateTabs(activeTabIndex);
        SetupSlatePanel(activeTabIndex);
        SetAllPropery();
    }
    void InitPropertyScrollView() {
        _propertyScrollView.ResetPosition();
    }
    void SetScreenBlock(bool isActive) {
        BLUtils.SetGameObjectActive(_screenBlocker,isActive);
    }
    void SetupSlatePanel(int activeTabIndex)
    {
        _activeTabIndex = activeTabIndex;
        SetupSlate(_activeTabIndex);
        SetupSlateSaveButton();
        SetInitCost();
    }
    #endregion

    #region SetupEvent
    void InitSlateTabs(int activeTabIndex)
    {
        _activeTabIndex = activeTabIndex;

        SetInputSlateNameChange();

        RegistTabCrest();
        SetupSlateTab();
        SetInitCost();
        SetupInven();
        // Starts the restore button switched off; SetupSlateSaveButton later sets it from the
        // change state.
        _btnRestore.Setup(false, null);
    }
    void SetupInven()
    {
        // Two callbacks are registered, so an inventory click both closes any slate popup and
        // refreshes which slots are highlighted.
        _crestInven.RegistOnclickCallback(DestorySlateInfoPop);
        _crestInven.RegistOnclickCallback(SetCanInsertGuild);
    }
    void SetupSlateSaveButton()
    {
        // The save and can't-save buttons are shown in opposite states, and restore is enabled
        // only while some slate holds unsaved changes.
        bool isChanged = IsSlateChanged();
        BLUtils.SetGameObjectActive(_btnSaveSlate, isChanged);
        BLUtils.SetGameObjectActive(_btnCantSaveSlate, !isChanged);
        _btnRestore.Setup(isChanged, null);
    }
    void SetupSlate(int tabNumber)
    {
        // Every slate receives the same mastery entry, taken from _runeMasterys at
        // _activeTabIndex, along with the tab number and OnClickSlate as its click handler.
        for(int i = 0; i < _slates.Count; i++)
        _slates[i].Setup(QueryData._CrestInfo._runeMasterys[_activeTabIndex], tabNumber, OnClickSlate);
    }
    #endregion

    #region OnClickEvent
    void OnClickSlate(CrestModel onClick, SlateModel slate)
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Select, 1);
        // A slate in any status other than these three does nothing except play the sound and fire
        // _actOnclick.
        if (slate._Status == SlateModel.eSlateStatus.equiped)
        {
            OnClickRemove(onClick, slate);
        }
        else if (slate._Status == SlateModel.eSlateStatus.locked)
        {
            OnClickLockInfo(onClick, slate);
        }
        else if (slate._Status == SlateModel.eSlateStatus.empty)
        {
            //인벤토리 선택값
            InsertSlate(_crestInven._SelectedCrest,slate);

        }
        if (_actOnclick != null)
        {
            _actOnclick();
        }
    }
    void SetCanInsertGuild()
    {
        // Highlights only empty slots whose type matches the selected inventory crest; every other
        // slot is explicitly deselected.
        _slates.ForEach((SlateModel o) => {            
            o.SetSelected((o.IsSameType(_crestInven.GetSelectCrestType()) && o._Status == SlateModel.eSlateStatus.empty));
        });
    }
    void OnClickLockInfo(CrestModel onClick, SlateModel slate)
    {
        // Clamps the popup so it sits no lower than _limitBottomPosition: a slate at y = -0.8 with
        // limit -0.5 gives -0.5, while a slate at y = 0.2 keeps 0.2.
        float yPos = (slate.transform.position.y < _limitBottomPosition.position.y )? _limitBottomPosition.position.y : slate.transform.position.y;
        Vector3 playPosition = new Vector3(slate.transform.position.x, yPos, slate.transform.position.z);

        DestorySlateInfoPop();
        _slateInfoPop = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2), ConstValues.PopsNames._slateSlateOpenPop);
        // The position is converted from the UI camera to the popup camera, because the popup is
        // parented under the popup layer.
        _slateInfoPop.transform.position = BLUtils.GetCamToCamMovePosition(UIManager._Instance._UICamera, playPosition, UIPopup.Instance._Cam);

        UIPopSlateOpen popSlateOpen = _slateInfoPop.GetComponent<UIPopSlateOpen>();
        // On a successful unlock the slate turns empty and is saved at once, so the unlock does
        // not count as a pending change.
        popSlateOpen.Setup(_activeTabIndex, slate._crestSlateSlotBase.Slate_Slot_Idx, this, (int result)=> {
            slate.SetupEmptyStyle();
            slate.Save();
            slate.PlayLockOpenEffect();
            SetCanInsertGuild();
            UpdateTopMenu();
            _slateInfoPop = null;
        });
    }
    void OnClickRemove(CrestModel onClick, SlateModel slate)
    {
        DestorySlateInfoPop();
        _slateInfoPop = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2), ConstValues.PopsNames._slateDeletePop);
        _slateInfoPop.transform.position = BLUtils.GetCamToCamMovePosition(UIManager._Instance._UICamera, slate.transform.position, UIPopup.Instance._Cam);
        UIPopSlateDelete popSlateDelete = _slateInfoPop.GetComponent<UIPopSlateDelete>();
        // Free-change is read before the popup opens; a paid removal is committed with
        // slate.Save(), while a free one stays pending and only refreshes the save button.
        bool isFree = slate.IsFreeChange();
        popSlateDelete.Setup(_activeTabIndex, onClick._CrestBase._table.Crest_Idx, slate._slateSlotIndex, isFree, (int result) => {
            // The removed crest goes back into the inventory count before the slot is cleared.
            _crestInven.Increase(onClick._CrestBase._table.Crest_Idx);
            slate.RemoveChest();
            _slateInfoPop = null;
            if (!isFree)
            {
                slate.Save();
            }
            else
            {
                SetupSlateSaveButton();
            }
            SetCanInsertGuild();
            SetAllPropery();
            SetInitCost();
            UpdateTopMenu();
        });

    }
    public void DestorySlateInfoPop()
    {

        if (_slateInfoPop != null)
        {
            // Destroyed immediately rather than at frame end, so a replacement popup created right
            // after does not overlap it.
            DestroyImmediate(_slateInfoPop);
            _slateInfoPop = null;
        }
    }
    #endregion

    #region CallbackEvent

    void SetInputSlateNameChange()
    {
        BLUtils.SetGameObjectActive(_inputSlateName.gameObject, true);
    }

    void SetSlateName()
    {
        // Looks up the page whose rune_page_idx equals the active tab; the number sprite is named
        // "Num_" plus that index, e.g. "Num_2".
        PacketModel.RunePage slatePage = _crestUserInfo._runePages.Find(obj => obj.rune_page_idx == _activeTabIndex);
        _inputSlateName.defaultText = DataString.GetUIString("Crest_Slate_Text_Input_Info");
        _inputSlateName.value = slatePage.title;
        BLUtils.NGUISpriteChange(_inputSlatNumber, string.Format("Num_{0}" , slatePage.rune_page_idx), false);
    }
    void SetupSlateTab()
    {
        
        int openTabCount = _crestUserInfo.GetOpenTabCount();
        // Equals 1 only when some tabs are still closed, so exactly one tab after the open ones
        // becomes purchasable. With 5 tabs and 2 open: tabs 0–1 open, tab 2 addable (2 + 1 > 2),
        // tabs 3–4 locked. With all 5 open none is addable.
        int isTabLock = (openTabCount >= _slateTabs.Count) ? 0 : 1;
        for (int i = 0; i < _slateTabs.Count; i++) {
            SlateTabModel tab = _slateTabs[i];
            int tabNumber = i + 1;
            tab.SetupBase(tabNumber);
            if (i < openTabCount)
            {
                tab.SetupOpen();
            }
            else if (openTabCount + isTabLock > i)
            {
                tab.SetupAddAble();
            }
            else
            {
                tab.SetupLock();
            }
            // Every tab is deselected here; SetupNowSelectTab then selects only the active one.
            SetupSelectedSlatTab(i, false);
        }
        SetupNowSelectTab(_activeTabIndex);
        SetSlateName();
    }
    void SetupNowSelectTab(int idx)
    {
        // Clears the old selection first so that only one tab shows as selected.
        if (_currentSlateTab != null)
        {
            _currentSlateTab.SetSelectStatus(false);
        }
        _currentSlateTab = _slateTabs[idx - 1];
        _currentSlateTab.SetSelectStatus(true);
    }
    void SetupSelectedSlatTab(int arrayIndex, bool bActive) {
        _slateTabs[arrayIndex].SetSelectStatus(bActive);
    }
    void RegistTabCrest() {
        _slateTabs.ForEach(obj => {
            // Assigns rather than adds the listener, so calling this again does not stack
            // duplicate OnClickTab handlers.
            UIEventListener.Get(obj.gameObject).onClick = OnClickTab;
        });
    }
    void SetAllPropery()
    {
        // Sums Crest_Dec_Value per Crest_Dec_Idx over equipped slates only; e.g. two crests with
        // index 7 and values 3 and 5 give 8. The explain text comes from the last such crest in
        // slot order, which is why the list is sorted first.
        string parseResult = string.Empty;
        Dictionary<int, PropertyData> propertyDic = new Dictionary<int, PropertyData>();
        _slates.Sort((xobj, yobj)=> {
            return xobj._slateSlotIndex.CompareTo(yobj._slateSlotIndex);
        });
        _slates.ForEach(obj => {
        if (obj._Status == SlateModel.eSlateStatus.equiped)
        {
            DataForm.CrestBase crest = obj.GetCrestInfo();
            if (propertyDic.ContainsKey(crest._table.Crest_Dec_Idx))
            {
                propertyDic[crest._table.Crest_Dec_Idx]._value += crest._table.Crest_Dec_Value;
                    propertyDic[crest._table.Crest_Dec_Idx]._explain = crest._Item_Explain;
            }
            else
            {
                    PropertyData data = new PropertyData();         
                    data._value = crest._table.Crest_Dec_Value;
                    data._explain = crest._Item_Explain;
                    propertyDic.Add(crest._table.Crest_Dec_Idx, data);
            }
        }
        });
        // An empty formatted result shows _buffNone in place of the property text.
        parseResult = QueryData._CrestInfo.SetPropertyLabel(propertyDic);

        BLUtils.SetLabelText(_properyLabel, parseResult);
        BLUtils.SetGameObjectActive(_buffNone, string.IsNullOrEmpty(parseResult));
    }
    void ClearPropertyInfoes()
    {
        BLUtils.SetLabelText(_properyLabel, string.Empty);
    }
    #endregion

    #region OnSlateNameChanged
    public void InputSlateNameOnSummit(string text)
    {
        // The input shows the new name only once the server callback arrives.
        Network.ServerControl._RealServer.RunePageNameChange(_activeTabIndex, text, (string result) =>
        {
            _inputSlateName.value = text;
        });
    }
    #endregion

    #region OnClickSaveButton
    public void BtnSaveSlate()
    {
        DestorySlateInfoPop();
        SaveSlate(_currentSlateTab);
    }
    #endregion

    #region OnClickRestoreButton
    public void BtnInitSlate()
    {
        DestorySlateInfoPop();
        InitSlatePanelQuestion();
    }
    #endregion
    #region OnClickRestoreButton
    public void BtnRestore()
    {
        Restore();
    }
    public void Restore() {
        // Only equipped slates marked as free-change go back to the inventory; other equipped
        // slates stay in place.
        List<SlateModel> freeChange = _slates.FindAll(o => o.IsFreeChange() && o._Status == SlateModel.eSlateStatus.equiped);
        if (freeChange != null) {
            for (int i = 0; i < freeChange.Count; i++) {
                _crestInven.Increase(freeChange[i].GetCrestIndex());
                freeChange[i].RemoveChest();
            }
            SetupSlateSaveButton();
            SetAllPropery();
            SetInitCost();
            SetCanInsertGuild();
        }
    }
    #endregion


    #region CallbackEvent
    void InitSlatePanelQuestion()
    {
        // Resetting is refused with a notice when no slate is equipped, since there would be
        // nothing to clear.
        if (!IsNeedSlatePanel())
        {
            CreatePopNotice.DontNeedSlateInit();
            return;
        }
        // The confirmation text shows the comma-formatted cost from GetInitCost; the local panel
        // is cleared only after the server confirms RuneReset.
        string UIString = string.Format(DataString.GetUIString("Crest_Slate_Reset_Notice"), BLUtils.SetCommaString(GetInitCost()));
        BLUtils.CreateDialoguePopQuestion(UIString, (bool isYes) =>
        {
            if (isYes)
            {
                Network.ServerControl._RealServer.RuneReset(_activeTabIndex, (string result) =>
                {
                    InitSlatePanel();
                    BLUtils.SetGameObjectActive(_buffNone,true);
                });
                
            }
        });
    }
    bool IsNeedSlatePanel()
    {
        return _slates.Find(o => o._Status == SlateModel.eSlateStatus.equiped) != null ? true : false;
    }
    void InitSlatePanel()
    {
        // Must run before InitSlate, because it reads which slates are still equipped to return
        // their crests.
        RestoreInven();
        _slates.ForEach((SlateModel obj) =>
        {
            obj.InitSlate();
        });
        ClearPropertyInfoes();        
        SetInitCost();
        UpdateTopMenu();
        SetCanInsertGuild();
    }
    void RestoreInven()
    {       
        _slates.ForEach((SlateModel o) => {
            if (o._Status == SlateModel.eSlateStatus.equiped) {
                _crestInven.Increase(o.GetCrestIndex());
            }
        });
        _crestInven.Reposition();
    }
    public void RestoreInvenForExit()
    {
        // Returns only equipped slates that are still unsaved, i.e. crests placed in this session,
        // so their inventory counts are restored on exit.
        _slates.ForEach((SlateModel o) => {
            if (o._Status == SlateModel.eSlateStatus.equiped &&  o.IsChanged() )
            {
                _crestInven.Increase(o.GetCrestIndex());
            }
        });
    
    }
    #endregion

    #region CostCalculate
    bool EnoughtIntCost()
    {
        // True when the member's gold covers GetInitCost().
        return QueryData._HeroInfo._MemberInfo.gold >= GetInitCost();
    }
    void SetInitCost()
    {
        BLUtils.SetLabelText(_slateInitCost, BLUtils.SetCommaString(GetInitCost()));
        // The label is coloured by comparing current gold with the same cost.
        BLUtils.SetCostColor(_slateInitCost, QueryData._HeroInfo._MemberInfo.gold, GetInitCost());
    }
    int GetInitCost()
    {
        // Adds up every slate's remove cost, scales it by the balance ratio and truncates toward
        // zero: costs 100 + 250 = 350 at ratio 0.33 give 115 (from 115.5).
        int cost = 0;
        float ratio = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Crest_Slate_Reset);
        _slates.ForEach((SlateModel obj) => { cost += obj.GetRemoveCost(); });
        return (int)(cost * ratio);
    }
    #endregion

    #region ClickCallbackTab
    public void InsertSlate(CrestModel crest, SlateModel slate) {

        // Inserts are rejected while the panel is inactive, before any popup is touched.
        if (!_isActive)
        {
            return;
        }
        
        DestorySlateInfoPop();

        // A null crest (nothing selected in the inventory) only closes the popup and does nothing
        // else.
        if (crest == null)
        {
            return;
        }
        else if (slate._Status == SlateModel.eSlateStatus.equiped)
        {
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Crest_Slate_Full"));
        }
        else if (slate._Status == SlateModel.eSlateStatus.locked)
        {
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Crest_Slate_Level_Low"));
        }
        else if (slate._Status == SlateModel.eSlateStatus.empty)
        {
            // An empty slot still refuses a crest whose Crest_Type_Idx doesn't match the slot
            // type.
            if (!slate.IsSameType(crest._CrestBase._table.Crest_Type_Idx))
            {
                BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Crest_Slate_Wrong_Slot"));
            }
            else
            {
                InsertCrestFromInven(crest, slate);
            }
        }
    }
    void InsertCrestFromInven(CrestModel crest, SlateModel slot)
    {
        // The slot is filled and the inventory decremented together, then properties, cost, save
        // button and highlights are refreshed to match.
        slot.InsertChest(crest._CrestBase._table.Crest_Idx);
        _crestInven.Decrease(crest._CrestBase._table.Crest_Idx);
        SetAllPropery();
        SetInitCost();
        SetupSlateSaveButton();
        SetCanInsertGuild();
    }
    public void OnClickTab(GameObject go)
    {
        SlateTabModel tab = go.GetComponent<SlateTabModel>();
        // Clicking the already active tab is ignored, so the current edits are not rebuilt.
        if (_activeTabIndex == tab._TabIndex)
        {
            return;
        }
        DestorySlateInfoPop();
        CheckSlateTabChange(go);
    }
    void UpdateTopMenu()
    {
        UIManager._Instance.UpdateTopMenu();
    }
    void CheckSlateTabChange(GameObject go)
    {
        SlateTabModel tab = go.GetComponent<SlateTabModel>();
        // Clicks on tabs in any other status, such as locked ones, do nothing.
        if (tab._SlateTabStatus == SlateTabModel.eSlateTabStatus.open)
        {
            OpenTabChange(tab);
        }
        else if (tab._SlateTabStatus == SlateTabModel.eSlateTabStatus.addAble)
        {
            AddAbleTabChange(tab);
        }
    }
    void AddAbleTabChange(SlateTabModel tab)
    {
        // Unsaved edits must be saved or discarded before the purchase popup appears.
        if (IsSlateChanged())
        {
            CreateSaveSlateWarning(_currentSlateTab, () =>
            {
                CreateSlateBuyPopup(tab);
            });
        }
        else
        {
            CreateSlateBuyPopup(tab);
        }
    }
    void BuyTab(SlateTabModel tab)
    {
        // RunePageOpen is requested only when EnoughtGem returns true for the tab's
        // Slate_Open_Cost.
        if (EnoughtGem(tab)) {
            Network.ServerControl._RealServer.RunePageOpen((string result) =>
            {
                SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.SuccessGearImProve, 1);
                UpdateTopMenu();
                // Input is blocked until the new-tab animation's completion callback clears the
                // blocker.
                SetScreenBlock(true);
                tab.SetupNewTabOpen(() => {
                    SetScreenBlock(false);
                });
                SetNextTabAddStatus(tab);
            });
        }
    }
    void SetNextTabAddStatus(SlateTabModel currentTab) {
        // Takes the first tab in list order with a higher _TabIndex and makes it the next
        // purchasable tab.
        SlateTabModel nextTab = _slateTabs.Find(obj => obj._TabIndex > currentTab._TabIndex);
        if (nextTab != null)
        {
            nextTab.SetupAddAble();
        }
    }
    bool EnoughtGem(SlateTabModel tab)
    {
        return UIContentChecker.EnoughtGemLessGemCreatePop(tab._SlateInfo.Slate_Open_Cost, DataString.GetUIString("Jam_Lack_Popup"), null, null, null, null);
    }
    void OpenTabChange(SlateTabModel tab)
    {
        if (IsSlateChanged())
        {
            CreateSaveSlateWarning(tab);
        }
        else
        {
            SetActiveTab(tab);
        }
    }

    public bool IsSlateChanged()
    {
        // True if any slate reports a change; this drives the save button and the unsaved-edit
        // prompts.
        return _slates.Find(obj => obj.IsChanged()) != null ? true : false;
    }
    void SetActiveTab(SlateTabModel tab, bool salteUpdateDelay = true)
    {
        // Rebuilds the panel for the chosen tab; salteUpdateDelay additionally runs
        // SlateChoiceWait.
        SetupNowSelectTab(tab._TabIndex);
        SetupSlatePanel(tab._TabIndex);
        SetSlateName();      

        InitPropertyScrollView();
        SetAllPropery();
        SetInputSlateNameChange();
        SetCanInsertGuild();
        if (salteUpdateDelay)
        {
            SlateChoiceWait();
        }
    }


    void CreateSlateBuyPopup(SlateTabModel tab)
    {

        BLUtils.CreateDialoguePopEtcItem(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Crest_Slate_Buy"), DataString.GetUIString("Crest_Slate_Buy_Notice")
                                        , DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), DataForm.ItemHeader.GetEtcItemByType(eItem_Type_Idx.Cash_Free)
                                        , string.Format("{0}", tab._SlateInfo.Slate_Open_Cost), (bool isYes) =>
          {
              if (isYes)
              {
                  BuyTab(tab);

              }
          });

    }

    public void CreateSaveSlateWarning(SlateTabModel tab, Action onExit = null)
    {
        // Yes saves to the current page and then switches without the delay before calling onExit.
        // No drops free-change crests through Restore, switches the tab, then calls onExit.
        GameObject popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2), ConstValues.ResName._resUI_RuneSave );
        UIPopSlateSaveMsg popSlateSaveMsg = popup.GetComponent<UIPopSlateSaveMsg>();
        popSlateSaveMsg.Setup(result =>
        {
            if(result)
            {
                SaveSlate(tab, false,onExit);
            }
            else
            {
                Restore();
                SetActiveTab(tab, false);
                if(onExit != null)
                {
                    onExit();
                }
            }
        });

    }
    public void WorkBeforeExitSaveSlate()
    {
        // The base exit runs only after the player answers, and after the server save completes
        // when they choose to save.
        GameObject popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2), ConstValues.ResName._resUI_RuneSave);
        UIPopSlateSaveMsg popSlateSaveMsg = popup.GetComponent<UIPopSlateSaveMsg>();
        popSlateSaveMsg.Setup(result =>
        {
            if (result)
            {
                ExitSaveSlate(delegate { base.WorkBeforeExit(); });
            }
            else
            {
                
                base.WorkBeforeExit();
            }
        });
    }

    void ExitSaveSlate(Action onExit)
    {
        // Builds comma-separated "slot-crest" pairs from changed slates: slot 3 with crest 12 and
        // slot 5 with crest 40 give "3-12,5-40," and the trailing comma is removed before sending.
        string splitDatas = string.Empty;
        _slates.ForEach((SlateModel obj) =>
        {
            if (obj.IsChanged())
            {
                splitDatas += string.Format("{0}-{1},", obj._crestSlateSlotBase.Slate_Slot_Idx, obj.GetCrestIndex());
            }
        });
        int lastidx = splitDatas.LastIndexOf(',');
        splitDatas = splitDatas.Remove(lastidx);
        // Local slates are marked saved only in the server callback, and onExit runs after that.
        Network.ServerControl._RealServer.RuneSave(_activeTabIndex, splitDatas, (string result) =>
        {
            _slates.ForEach(obj => {
                obj.Save();
            });
            if (onExit != null)
            {
                onExit();
            }
        });
    }

    void SaveSlate(SlateTabModel tab,bool waitSlateUpdateDelay = true,Action onSaved= null)
    {

        // Same payload format as ExitSaveSlate; it is always saved to _activeTabIndex, the page
        // being edited, even when tab is a different one.
        string splitDatas = string.Empty;
        _slates.ForEach((SlateModel obj) =>
        {
            if (obj.IsChanged())
            {
                splitDatas += string.Format("{0}-{1},", obj._crestSlateSlotBase.Slate_Slot_Idx, obj.GetCrestIndex());
            }
        });
        int lastidx = splitDatas.LastIndexOf(',');
        splitDatas = splitDatas.Remove(lastidx);
        Network.ServerControl._RealServer.RuneSave(_activeTabIndex, splitDatas, (string result) =>
        {
            // The panel switches to the target tab first; then every slate's Save is called and
            // onSaved runs.
            SetActiveTab(tab, waitSlateUpdateDelay);

            _slates.ForEach(obj => {
                obj.Save();
            });

            if (onSaved != null)
            {
                onSaved();
            }
        });
    }

    void SlateChoiceWait()
    {
        // Passes 0.1f to KeepGameObjectActive to set _hideSlateArrangeMent active and _slateBase
        // inactive after a tab change.
        BLUtils.KeepGameObjectActive(_hideSlateArrangeMent, true, 0.1f);
        BLUtils.KeepGameObjectActive(_slateBase, false, 0.1f);
    }
    #endregion
}
