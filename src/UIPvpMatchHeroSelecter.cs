/*
 * Runs the hero-picking grid and team slots of a PvP match lobby on top of a hero-selector base.
 * Setup stores the lobby and battle mode and must run before SetData and Create: both read the
 * mode, and Create's grid build reads the lobby's ready flag. SetData builds the unit list from
 * owned heroes plus experience heroes and marks recommended ones. Create styles and builds the
 * slots, then fills the grid. Picking a hero fills the first empty slot and reports it through the
 * lobby's CQ_HeroSelect; picks are locked while the lobby is ready, and Moba modes persist
 * per-hero pick counts that feed the recommendations.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Collections.Generic;
using System;
using System.Linq;

public class UIPvpMatchHeroSelecter : UIPopHeroSelecter
{    
    public GameObject _btnReady;
    public GameObject _btnCancelReady;
    public GameObject _bigStyleGridOffset;
    public GameObject _smallStyleGridOffset;
    public UIScrollView _bigStyleScrollView;
    public UIScrollView _smallStyleScrollView;
    public GameObject _bigStyleOffset;
    public GameObject _smallStyleOffset;
    public TweenPosition _spineMove;
    public List<TabModel> _tabModel;


    /// <summary>
    /// One entry of the pick log: a hero index as an int and how many times it has been saved as
    /// picked.
    /// </summary>
    public class playData
    {
        public int _playHero;
        public int _count;
    }

    /// <summary>
    /// Filled by LoadPlayedIndex and grown by SavePlayedList; it is never cleared here.
    /// </summary>
    private List<playData> _playedDataList = new List<playData>();
    /// <summary>
    /// Upper bound used both by IsRecommendHero and by the top-up loop in SetRecommendTabHero.
    /// </summary>
    private int _maxRecommend = 3;
        
    private UIPvpMatchHeroSelectLobbyBase _match;
    private eBattleModeType _currentMatchMode;
    private eHeroSelectGridMode _heroSelectMode;
    private PVP.ExperienceHeroList _experienceHeroList;

    /// <summary>
    /// Links a grid size and a sort type to the tab toggle that shows them; ChangeMode finds the
    /// toggle by that pair.
    /// </summary>
    [Serializable]
    public struct TabModel
    {
        public eHeroSelectGridMode	_gridMode;
        public eGridSortType		_gridType;
        public UIToggle				_tabToogle;
    }

    /// <summary>
    /// small is 0, which is why ChangeMode can compare _gridMode with 0 to find a small-mode tab.
    /// </summary>
    public enum eHeroSelectGridMode
    {
        small=0,
        big=1
    }

    #region Create
    /// <summary>
    /// Order matters: CreateSlot must come before ChangeMode, because ChangeMode rebuilds the grid,
    /// and CreateGrid checks each hero against _slotList. ResetPosition runs last, after the grid
    /// has been moved under its scroll view.
    /// </summary>
    public override void Create()
    {
        RegistBtn();
		CreateAppearEffects();
        CreateReadyEffects();
        SetStyle();
        InitGrid();
        CreateSlot();
        ChangeMode(_heroSelectMode);
        StartCheckToogleCallback();
        _heroGrid.draggablePanel.ResetPosition();
    }

    public void SetLeaderSkill(eUnitName unitName)
    {
        _component.SetLeaderSkill(unitName);

    }

    /// <summary>
    /// Big mode uses 5 columns in the big scroll view and hides the mini chat window; small mode
    /// uses 2 columns and shows it. The grid object is moved under the matching offset so the same
    /// grid serves both layouts. A Recommend or all sort keeps its type and selects that type's tab
    /// for the new mode. Any other type falls back to all in small mode but is kept without
    /// changing tabs in big mode. The grid is always rebuilt at the end.
    /// </summary>
    public void ChangeMode(eHeroSelectGridMode mode)
    {
        _heroSelectMode = mode;
        bool isBig = eHeroSelectGridMode.big == mode;
        _bigStyleOffset.SetActive(isBig);
        _smallStyleOffset.SetActive(eHeroSelectGridMode.small == mode);
        if (isBig)
        {
            _heroGrid.columCount = 5;
            _heroGrid.draggablePanel = _bigStyleScrollView;
            BLUtils.SetChildToParent(_heroGrid.gameObject, _bigStyleGridOffset);
            UIManager._Instance.SetMiniChatWindow(false);
        }
        else
        {
            _heroGrid.columCount = 2;
            _heroGrid.draggablePanel = _smallStyleScrollView;
            BLUtils.SetChildToParent(_heroGrid.gameObject, _smallStyleGridOffset);
            UIManager._Instance.SetMiniChatWindow(true);
        }

        TweenSpineHero(isBig);
        if (current_grid_type == eGridSortType.Recommend || current_grid_type == eGridSortType.all)
        {
            // List.Find on a struct list returns a default TabModel when nothing matches, so every
            // mode and type pair that reaches here needs an entry in _tabModel.
            var tabToogle = _tabModel.Find(o => o._gridMode == _heroSelectMode && o._gridType == current_grid_type);
            _tabModel.ForEach(o => o._tabToogle.startsActive = false);
            tabToogle._tabToogle.Set(true, true);
        }
        else if (mode == eHeroSelectGridMode.small)
        {
            current_grid_type = eGridSortType.all;
            var tabToogle = _tabModel.Find(o => o._gridMode == 0 && o._gridType == current_grid_type);
            _tabModel.ForEach(o => o._tabToogle.startsActive = false);
            tabToogle._tabToogle.Set(true, true);
        }
        CreateGrid(current_grid_type);
    }

    /// <summary>
    /// Flips between big and small; any value other than big counts as small, so it switches to
    /// big.
    /// </summary>
    public void OnClickSwitchHeroSelectMode()
    {

        int iMode;
        if (_heroSelectMode == eHeroSelectGridMode.big)
        {
            iMode = (int)eHeroSelectGridMode.small;
        }
        else
        {
            iMode = (int)eHeroSelectGridMode.big;
        }
        ChangeMode((eHeroSelectGridMode)iMode);
    }

    /// <summary>
    /// enabled is set first so the tween runs from this call; forward is used for big mode and
    /// reverse for small.
    /// </summary>
    void TweenSpineHero(bool forward)
    {
        _spineMove.enabled = true;

        if (forward)
        {
            _spineMove.PlayForward();
        }
        else
        {
            _spineMove.PlayReverse();
        }
    }

    /// <summary>
    /// Tag match gets the ascending layout and a delete handler on each of the three slot buttons.
    /// Every other mode gets the centred layout, and only the leader slot gets a handler. The
    /// handlers are added with +=, so each call adds another subscription.
    /// </summary>
    protected override void SetStyle()
    {
        if(_currentMatchMode == eBattleModeType.Arena_TagMatch)
        {
            _component.SetAscedingSlotStyle();
            UIEventListener.Get(_component._slotModelList[0]._slotBtn).onClick += DeleteSlotLeader;
            UIEventListener.Get(_component._slotModelList[1]._slotBtn).onClick += DeleteSlot1;
            UIEventListener.Get(_component._slotModelList[2]._slotBtn).onClick += DeleteSlot2;
        }
        else
        {
            _component.SetCenterSlotStyle();
            UIEventListener.Get(_component._slotModelList[0]._slotBtn).onClick += DeleteSlotLeader;
        }
    }

    /// <summary>
    /// Set last in Create, after ChangeMode has already switched the tabs.
    /// </summary>
    void StartCheckToogleCallback()
    {
        _onStartCheckToogleCb = true;
    }

    #endregion


    #region Set
    /// <summary>
    /// _currentMatchMode drives slot count, slot style and the Moba checks, and _match is used for
    /// ready state, hero info and sending picks.
    /// </summary>
    public void Setup(Camera uiCamera, UIPvpMatchHeroSelectLobbyBase match, eBattleModeType pvpMode)
    {
        _match = match;
        _currentMatchMode = pvpMode;
    }

    /// <summary>
    /// Each owned hero is marked Own if it is also in the experience list, otherwise Common. Its
    /// order comes from the experience list, or 100 if it is not listed. Experience heroes the
    /// player does not own are then added as Lower-promotion heroes with their listed star and hero
    /// number.
    /// </summary>
    public void SetData(PVP.ExperienceHeroList experienceHeroList)
    {
        _myTeamUnitList.Clear();
        // Assigned before the loop because the two helper lookups iterate this field rather than
        // their parameter.
        _experienceHeroList = experienceHeroList;
        QueryData._HeroInfo._HeroInfoDataList.ForEach(obj =>
        {
            UIDataModel.UIUnitData unitData = new UIDataModel.UIUnitData();
            bool haveExpreience = HaveHeroFromExpreienceHero(experienceHeroList, (eUnitName)obj._heroInfo.hero_seq);
            unitData.CreateHeroPVPMatchObject(obj, false,
                                              haveExpreience ? eExpreienceHeroStatus.Own : eExpreienceHeroStatus.Common,
                                              GetOrderFromExpreienceHero(experienceHeroList, (eUnitName)obj._heroInfo.hero_seq));
            _myTeamUnitList.Add(unitData);
        });

        if (_experienceHeroList != null)
        {
			// A max count of 0 means no limit. With max 3 and used 3, each unowned experience hero
			// becomes ExperiencePlayOver, which InsertTeamPlayer later refuses.
			bool isFreeExperience = (experienceHeroList.byFreeHeroUsingMaxCount == 0 || experienceHeroList.byFreeHeroUsingCount < experienceHeroList.byFreeHeroUsingMaxCount);

			for (int i = 0; i < _experienceHeroList.byCount; i++) 
			{
				// Skips heroes already in the list, so an owned hero is never added twice.
				if (_myTeamUnitList.Find (o => (int)o._name == _experienceHeroList.arrIndex [i]) == null) 
				{
					QueryForm.HeroInfoData experienceHero = QueryData._HeroInfo.CreateExperienceHero((eUnitName)((int)(_experienceHeroList.arrIndex[i])), ePromotion.Lower, _experienceHeroList.arrStar[i], (long)_experienceHeroList.arrHeroNo[i]);
					UIDataModel.UIUnitData unitData = new UIDataModel.UIUnitData();
					unitData.CreateHeroPVPMatchObject (experienceHero, false, 			
						isFreeExperience ? (eExpreienceHeroStatus.Free) : (eExpreienceHeroStatus.ExperiencePlayOver), 
						(int)_experienceHeroList.arrOrder[i]);
					_myTeamUnitList.Add (unitData);               
				}
			}
        }
        SetRecommendTabHero();
    }

    /// <summary>
    /// Returns the hero's order from the experience list, or 100 when the list is null or does not
    /// contain the hero.
    /// </summary>
    private int GetOrderFromExpreienceHero(PVP.ExperienceHeroList experienceHeroList, eUnitName haveUnit)
    {
        if (experienceHeroList == null)
            return 100;
        for (var i = 0; i < _experienceHeroList.byCount; i++)
        {
            if (_experienceHeroList.arrIndex[i] == (uint)(int)haveUnit)
            {
                return (int)_experienceHeroList.arrOrder[i];
            }
        }
        return 100;
    }

    private bool HaveHeroFromExpreienceHero(PVP.ExperienceHeroList experienceHeroList, eUnitName haveUnit)
    {
        if (experienceHeroList == null)
            return false;
        for (var i = 0; i < _experienceHeroList.byCount; i++)
        {
            if (_experienceHeroList.arrIndex[i] == (uint)(int)haveUnit)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each logged hero found in the team list gets its saved pick count as _recommendHero if
    /// IsRecommendHero allows it. If fewer than three heroes qualify, the list is sorted by grade
    /// and the first few entries get the value 1. For example, with one qualifying hero, the first
    /// two sorted units are set to 1, even if one of them already holds a pick count.
    /// </summary>
    void SetRecommendTabHero()
    {
        LoadPlayedIndex();

        int recommendCount = 0;
        _playedDataList.ForEach(o =>
        {
            var hero = _myTeamUnitList.Find(finder => (int)finder._name == o._playHero);
            if (hero != null)
            {
                if (IsRecommendHero(_myTeamUnitList, hero))
                {
                    hero._recommendHero = o._count;
                    recommendCount++;
                }
            }
        });


        if (recommendCount < _maxRecommend)
        {
            UIUnitSorter.AddFreeExperienceHero();
            UIUnitSorter.AddFreeExperienceHeroOrder();
            UIUnitSorter.SortData(eUnitSort.unitGrade, ref _myTeamUnitList);

            for (int i = 0; i < _myTeamUnitList.Count; i++)
            {
                if (recommendCount < _maxRecommend)
                {
                    recommendCount++;
                    _myTeamUnitList[i]._recommendHero = 1;
                }
            }
        }
    }


    /// <summary>
    /// True when fewer than _maxRecommend units have a strictly higher _recommendHero than data.
    /// For example, with others at 5, 4 and 2 and data at 0, the count is 3 and the result is
    /// false. The check runs before data's own value is set.
    /// </summary>
    bool IsRecommendHero(List<UIDataModel.UIUnitData> teamList, UIDataModel.UIUnitData data)
    {
        var count = teamList.Count(counter => counter._recommendHero > data._recommendHero);

        return (count < _maxRecommend);
    }

    /// <summary>
    /// Slot 1 is always present. Only tag match adds slots 2 and 3; every other mode, listed or
    /// not, keeps a single slot.
    /// </summary>
    protected override void CreateSlot()
    {
        _slotList = new List<UnitSlotData>();
        _slotList.Add(new UnitSlotData(eTeamSlotName.slot_1));

        switch (_currentMatchMode)
        {
            case eBattleModeType.Warrior_Hall_League_AttDef:
            case eBattleModeType.Warrior_Hall_League_Domin:
            case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
            case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
            case eBattleModeType.Arena_DeathMatch:
                break;
            case eBattleModeType.Arena_TagMatch:
                _slotList.Add(new UnitSlotData(eTeamSlotName.slot_2));
                _slotList.Add(new UnitSlotData(eTeamSlotName.slot_3));
                break;
        }
        SlotSetting(_slotList.Count);
    }

    /// <summary>
    /// Shows the first maxSlotnum of the three slot models and hides the rest; for example, 1 shows
    /// only index 0. At least three slot models are needed.
    /// </summary>
    protected virtual void SlotSetting(int maxSlotnum)
    {
        for (int i = 1; i < 4; i++)
        {
            int index = i - 1;
            bool activeSet = i <= maxSlotnum;
            _component._slotModelList[index].gameObject.SetActive(activeSet);
        }

    }

    protected override void InitGrid()
    {
        base.InitGrid();
    }


    /// <summary>
    /// Sorts by grade and then builds the data list for eType. Each entry is shown as ready only
    /// when the lobby is ready and the hero sits in a slot, and each entry is tagged with the
    /// battle mode. SetupOriginalSlot runs after the grid has its data.
    /// </summary>
    protected override void CreateGrid(eGridSortType eType)
    {
        ArrayList dataList = new ArrayList();
        current_grid_type = eType;
        UIUnitSorter.AddFreeExperienceHero();
        UIUnitSorter.AddFreeExperienceHeroOrder();
        UIUnitSorter.SortData(eUnitSort.unitGrade, ref _myTeamUnitList);
        SetGridSortType(ref dataList, eType, (obj) =>
        {
            obj._isPvpReady = _match._IsReady ? IsIncludeSlot((eUnitName)obj._HeroData._heroInfo.hero_seq) : false;
            obj._selectBattleModeType = _currentMatchMode;
            return obj;
        });
        _heroGrid.SetData(dataList);
        SetupOriginalSlot();
    }

    /// <summary>
    /// Exhausted free experience heroes are refused with a dialog.
    /// </summary>
    protected override void InsertTeamPlayer(GameObject go, bool isWarPointCount, bool heroSoundPlay)
    {
        UIDataModel.UIPvpMatchHeroSelectModel info = go.GetComponent<UIDataModel.UIPvpMatchHeroSelectModel>();

        if (info._data._experienceHeroStatus == eExpreienceHeroStatus.ExperiencePlayOver)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("TeamMatch_Free_Hero_Count_Empty"));
            return;
        }

        // With a single slot, picking a different hero clears the current one first, so the loop
        // below finds the slot empty.
        if (IsSingleSlotNewInsertTeamPlayer(info))
        {
            DeleteSlot(_slotList[0]._eTeamSlot);
        }

        // IsSelectCheck also clears the slot when the hero is already placed, so clicking a placed
        // hero removes it instead of adding it.
        if (!IsSelectCheck(info._data._name))
        {
            foreach (UnitSlotData slot in _slotList)
            {
                if (slot._currentSlotUnitName == eUnitName.none)
                {
                    if (heroSoundPlay)
                    {
                        UIUnitSound.PlaySound_Select(info._data._name);
                    }
                    // The hero fills only the first empty slot; when every slot is full, nothing
                    // is placed.
                    PlayInsertSound();
                    slot.SetSlotInfo(info._data._name, info._data);
                    SetHeroSpine(slot);
                    info.SetSelectStatus(true);
                    SetHeroInfo(info._data, _match._model._slateControl._CurrentPage);
                    SetSelected(_match._myJoinPlayer, info._data._name, info._data._starIdx, true);
                    break;
                }
            }

            if (isWarPointCount)
            {
                UpDateWarPoint();
            }
        }

        // Runs on every path except the exhausted-hero return.
        CheckStartBtnActive();
    }

    private void SetHeroInfo(UIDataModel.UIUnitData unitData, int currentCrestPageIndex)
    {
        _match._model._UIHeroInfo.SetHeroInfo(unitData, currentCrestPageIndex, _match.IsMoba());
    }

    /// <summary>
    /// sendData false updates only the local player model; otherwise the lobby receives 0, 0 as the
    /// cleared pick.
    /// </summary>
    public void SetUnSelected(UIPvpJoinPlayerModel model, bool sendData = true)
    {
        model.SetUnSelected();
        if (sendData)
        {
            _match.CQ_HeroSelect(0, 0);
        }
    }

    public void SetSelected(UIPvpJoinPlayerModel model, eUnitName name, int starIndex, bool sendData = true)
    {
        model.SetSelected(name, starIndex);
        if (sendData)
        {
            _match.CQ_HeroSelect((int)name, starIndex);
        }
    }

    bool IsSingleSlotFull()
    {
        return !(_slotList[0]._currentSlotUnitName == eUnitName.none);
    }

    /// <summary>
    /// True only with one slot that already holds a different hero; picking the same hero again is
    /// left to IsSelectCheck, which removes it.
    /// </summary>
    bool IsSingleSlotNewInsertTeamPlayer(UIDataModel.UIPvpMatchHeroSelectModel info)
    {
        return (IsSingeSlot() && _slotList[0]._currentSlotUnitName != info._data._name && IsSingleSlotFull());
    }

    bool IsSingeSlot()
    {
        return (_slotList.Count == 1);
    }

    /// <summary>
    /// Not a pure check: on a match it deletes that slot before returning true.
    /// </summary>
    bool IsSelectCheck(eUnitName name)
    {
        for (var i = 0; i < _slotList.Count; i++)
        {
            if (_slotList[i]._currentSlotUnitName == name)
            {
                DeleteSlot(_slotList[i]._eTeamSlot);
                return true;
            }
        }

        return false;
    }

    protected override void RegistBtn()
    {
        base.RegistBtn();
    }

    private bool IsIncludeSlot(eUnitName slotUnitName)
    {
        foreach (UnitSlotData slotdata in _slotList)
        {
            if (slotdata._currentSlotUnitName == slotUnitName)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region Event
    /// <summary>
    /// Always returns three entries indexed by slot, with placeholders holding hero_no 0 and war
    /// point 0 for empty or missing slots; in single-slot modes, entries 1 and 2 stay placeholders.
    /// </summary>
    public List<UIDataModel.UIUnitData> GetReadyHeroNo()
    {
        List<UIDataModel.UIUnitData> retList = new List<UIDataModel.UIUnitData>
        {
            new UIDataModel.UIUnitData() {_warPoint = 0f, _HeroData = new QueryForm.HeroInfoData() {_heroInfo = new SubMemberHeroInfo() {hero_no = 0} } },
            new UIDataModel.UIUnitData() {_warPoint = 0f, _HeroData = new QueryForm.HeroInfoData() {_heroInfo = new SubMemberHeroInfo() {hero_no = 0} } },
            new UIDataModel.UIUnitData() {_warPoint = 0f, _HeroData = new QueryForm.HeroInfoData() {_heroInfo = new SubMemberHeroInfo() {hero_no = 0} } },
        };

        for (int i = 0; i < _slotList.Count; i++)
        {
            if (_slotList[i]._currentSlotUnitName != eUnitName.none)
            {
                retList[i] = _slotList[i]._unitData;
            }
        }

        return retList;
    }

    /// <summary>
    /// Same layout using hero_seq; for example, one slot holding hero 12 gives 12, 0, 0.
    /// </summary>
    public List<int> GetReadyHeroIndex()
    {
        List<int> retList = new List<int>
        {
            0,
            0,
            0
        };

        for (int i = 0; i < _slotList.Count; i++)
        {
            if (_slotList[i]._currentSlotUnitName != eUnitName.none)
            {
                retList[i] = _slotList[i]._unitData._HeroData._heroInfo.hero_seq;
            }
        }

        return retList;
    }

    public void ReleaseReady()
    {
        SetReady(false);
    }

    /// <summary>
    /// Picks and slot deletions are locked once this player is ready or everyone is ready.
    /// </summary>
    bool HoldChangeHero()
    {
        return _match._IsGameAllReadyComplete || _match._IsReady;
    }
    
    protected override void MyTeamitemClicked(GameObject go)
    {
        if (HoldChangeHero())
            return;

        base.MyTeamitemClicked(go);
    }

    /// <summary>
    /// Entry is allowed only when slot_1 exists and holds unit data.
    /// </summary>
    protected override void EnableCheckGameStart(Action<bool> enterAble)
	{
        var sdata = FindSlotUnitData(eTeamSlotName.slot_1);
        enterAble((sdata != null && sdata._unitData != null));
    }

    /// <summary>
    /// Does nothing on an empty slot. The slot is cleared before SetupNextHeroInfoPanel, so the
    /// removed hero cannot be chosen as the next one to show. HeroInfoPanelHide sends a cleared
    /// pick, and the next filled slot, if any, sends a new one.
    /// </summary>
    private void DeleteSlot(eTeamSlotName slot)
    {
        if (FindSlotUnitData(slot)._currentSlotUnitName != eUnitName.none)
        {
            DeleteHeroSpine(FindSlotUnitData(slot));
            FindSlotUnitData(slot)._unitData._isSelected = false;
            UnSelectItem(FindSlotUnitData(slot)._currentSlotUnitName);
            FindSlotUnitData(slot).SetSlotInfo(eUnitName.none, null);
            UpDateWarPoint();
            HeroInfoPanelHide();
            SetupNextHeroInfoPanel();
            PlayReleaseSound();
        }
    }
     
    private void HeroInfoPanelHide()
    {
        SetUnSelected(_match._myJoinPlayer);
        _match._model._UIHeroInfo.Hide();
    }

    /// <summary>
    /// Shows and reports the first filled slot in list order, then stops.
    /// </summary>
    private void SetupNextHeroInfoPanel()
    {
        foreach (UnitSlotData slotData in _slotList)
        {
            if (slotData._currentSlotUnitName != eUnitName.none 
                && slotData._unitData != null)
            {
                SetSelected(_match._myJoinPlayer, slotData._unitData._name, slotData._unitData._starIdx);
                SetHeroInfo(slotData._unitData, _match._model._slateControl._CurrentPage);
                break;
            }
        }       
    }

    public void DeleteSlotLeader(GameObject go)
    {
        if (HoldChangeHero())
            return;

        DeleteSlot(eTeamSlotName.slot_1);
    }

    public void DeleteSlot1(GameObject go)
    {
        if (HoldChangeHero())
            return;

        DeleteSlot(eTeamSlotName.slot_2);
    }

    public void DeleteSlot2(GameObject go)
    {
        if (HoldChangeHero())
            return;

        DeleteSlot(eTeamSlotName.slot_3);
    }

    private void UnSelectItem(eUnitName name)
    {
        IsSelectItem(name, false);
    }

    private void Selectitem(eUnitName name)
    {
        IsSelectItem(name, true);
    }

    /// <summary>
    /// Updates every grid entry with that name and a positive _unique_idx, and refreshes its item
    /// view when the grid returns an object for it.
    /// </summary>
    private void IsSelectItem(eUnitName name, bool isSelect)
    {
        ArrayList dataList = _heroGrid.GetDataList();

        for (int i = 0; i < dataList.Count; i++)
        {
            UIDataModel.UIUnitData ret = (UIDataModel.UIUnitData)dataList[i];
            if (ret != null && ret._unique_idx > 0)
            {
                if (ret._name == name)
                {
                    ret._isSelected = isSelect;
                    GameObject item = _heroGrid.GetItemGameObject(ret._unique_idx);
                    if (item != null)
                    {
						UIDataModel.UIPvpMatchHeroSelectModel pvpMatchModel = item.GetComponent<UIDataModel.UIPvpMatchHeroSelectModel> ();
						if (pvpMatchModel != null)
						{
							pvpMatchModel.SetSelectStatus(isSelect);
						}
                    }
                }
            }
        }
    }

    /// <summary>
    /// For each slot, scans the whole grid for entries matching the slot's hero, so the cost is
    /// slots times grid entries. After the flags are set, slot animations and effects switch to
    /// match.
    /// </summary>
    private void SetReady(bool isReady)
    {
        ArrayList dataList = _heroGrid.GetDataList();
        foreach(UnitSlotData slots in _slotList)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                UIDataModel.UIUnitData ret = (UIDataModel.UIUnitData)dataList[i];
                if (ret != null && ret._unique_idx > 0)
                {
                    if (ret._name == slots._currentSlotUnitName)
                    {
                        ret._isPvpReady = isReady;
                        GameObject item = _heroGrid.GetItemGameObject(ret._unique_idx);
                        if (item != null)
                        {
                            UIDataModel.UIPvpMatchHeroSelectModel pvpMatchModel = item.GetComponent<UIDataModel.UIPvpMatchHeroSelectModel>();
                            if (pvpMatchModel != null)
                            {
                                pvpMatchModel.SetReadyStatus(isReady);
                            }
                        }
                    }
                }
            }
        }

        if (isReady)
        {
			SetupHeroSpineReady();
            PlayAllReadyEffect();
            PlaySoundAllReady();
        }
        else
        {
            SetupHeroSpineReadyCancel();
            StopAllReadyEffect();
        }
    }

    /// <summary>
    /// Only slots holding unit data play a sound; the same filter applies to the ready effects
    /// below.
    /// </summary>
    void PlaySoundAllReady()
    {
        _slotList.ForEach(obj =>
        {
            if (obj._unitData != null)
            {
                UIUnitSound.PlaySound_Select(obj._unitData._name);
            }
        });
    }

    void PlayAllReadyEffect()
    {
        _slotList.ForEach(obj =>
        {
            if (obj._unitData != null)
            {
                PlayReadyEffect(obj._eTeamSlot);
            }
        });
    }

    void StopAllReadyEffect()
    {
        _slotList.ForEach(obj =>
        {
            if(obj._unitData != null)
            {
                StopReadyEffect(obj._eTeamSlot);
            }
        });
    }

    /// <summary>
    /// Runs on every slot model, including ones SlotSetting hid.
    /// </summary>
    void SetupHeroSpineReady()
    {
        _component._slotModelList.ForEach(obj =>
        {
            obj._heroSpine.PlayAndAddAnimation(eUnitAnimation.finish_start, eUnitAnimation.finish_ing);
        });
    }

    void SetupHeroSpineReadyCancel()
    {
        _component._slotModelList.ForEach(obj =>
        {
            obj._heroSpine.PlayHeroAni(eUnitAnimation.standing, true);
        });
    }
    #endregion

    #region SlotInfo

    protected override void SetHeroSpine(UnitSlotData slotData)
    {
        base.SetHeroSpine(slotData);
        PlayAppearEffect(slotData._eTeamSlot);
    }

    /// <summary>
    /// Left empty, so the UpDateWarPoint calls in InsertTeamPlayer and DeleteSlot do nothing here.
    /// </summary>
    protected override void UpDateWarPoint()
    {
    }
    #endregion

    #region LoadSave

    /// <summary>
    /// Moba only. Each of the three pick indices from GetReadyHeroIndex is counted, including 0 for
    /// empty slots. For example, picks 12, 0, 0 with a log of {12:2} give {12:3, 0:2}. The whole
    /// list is then written as strings under data[i] with the key matchPlayLog.
    /// </summary>
    public void SavePlayedList()
    {
        if (IsMoba() == false) return;

        var jsonData = new JSONClass();
        var nextPickList = GetReadyHeroIndex();
        nextPickList.ForEach(o =>
        {
            var played = _playedDataList.Find(finder => finder._playHero == o);
            if (played == null)
                _playedDataList.Add(new playData() { _playHero = o, _count = 1 });
            else
                played._count++;
        });

        for (int i = 0; i < _playedDataList.Count; i++)
        {
            jsonData["data"][i]["playIndex"] = _playedDataList[i]._playHero.ToString();
            jsonData["data"][i]["count"] = _playedDataList[i]._count.ToString();
        }


        BLUtils.SaveUserDataIndependence(jsonData.ToString(), "matchPlayLog");
    }

    /// <summary>
    /// Moba only. A missing save leaves the list untouched; saved entries are appended to whatever
    /// the list already holds.
    /// </summary>
    void LoadPlayedIndex()
    {
        if (IsMoba() == false) return;

        string jsonString = BLUtils.LoadUserDataIndependence("matchPlayLog");

        if (jsonString == null)
            return;

        var jsonData = JSONNode.Parse(jsonString);

        for (int i = 0; i < jsonData["data"].Count; i++)
        {
            playData data = new playData();

            data._playHero = jsonData["data"][i]["playIndex"].AsInt;
            data._count = jsonData["data"][i]["count"].AsInt;

            _playedDataList.Add(data);
        }
    }


    bool IsMoba()
    {
        return BLUtils.IsMoba(_currentMatchMode);
    }

    #endregion

    /// <summary>
    /// Clears both lists before destroying the object.
    /// </summary>
    public override void Exit()
    {
        _slotList.Clear();
        _myTeamUnitList.Clear();
        GameObject.Destroy(gameObject);
    }
}
