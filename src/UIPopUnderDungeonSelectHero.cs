/*
 * Hero selection for the underground dungeon. It works on a hero list handed in by the caller and
 * writes the final team back into that same list. Slots use the ascending style, and the grid is
 * sorted by war point. The start button, shown as Save, is enabled only when every slot is filled.
 * The back action saves if the team changed, and closes without saving if it did not.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPopUnderDungeonSelectHero : UIPopSelectHero
{
    /// <summary>
    /// Saved slot data is not loaded here; the selection comes from SetHeroSelected.
    /// </summary>
    protected override void SetHeroSlotToUserSaveData() { }

    protected override string GetSaveFileName()
    {
        return ConstValues.FileSave._file_save_select_UnderDungeon_Hero_Key;
    }

    protected override void SaveData()
    {
        SaveHeroSlot();
    }

    public override bool CanEnterStageHero(UnitSlotData data)
    {
        return true;
    }
    
    public override void Setup(DataForm.StageInfo stageData = null)
    {
        base.Setup(stageData);

        SetBtnNameWithTitle();

        SetBtnPopUpBackReplace(QuestionOut);

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(QuestionOut);
    }

    public override void Exit()
    {
        base.Exit();

        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(QuestionOut);
    }

    protected override void SetStyle()
    {
        _component.SetAscedingSlotStyle();
    }

    protected override void CheckStartBtnActive()
    {
        if (_component._startBtnToogle == null)
            return;

        // The start toggle is on only when every slot is filled.
        _component.SetStarBtnToogle(IsFullSlot());
    }

    void SetBtnNameWithTitle()
    {
        _component.SetTitle(DataString.GetUIString("BHM_MSG_SelectHero"));
        _component.SetStartBtnName(DataString.GetUIString("BHM_UI_Save"));
    }

    public void SetHeroSelected(ref List<eUnitName> selectedHeroes)
    {
        // Keeps the caller's list object itself, so SetupEnterHeroes changes the caller's list as
        // well.
        _loadedUserDataList = selectedHeroes;
    }

    protected override void CreateGrid(eGridSortType eType)
    {
        ArrayList dataList = new ArrayList();
        // Remembers the tab so the grid can be rebuilt with the same filter.
        current_grid_type = eType;

        UIUnitSorter.AddSaveSlotHeroSorter();
        UIUnitSorter.SortData(eUnitSort.WarPoint, ref _myTeamUnitList);

        SetGridSortType(ref dataList, eType);

        _heroGrid.SetData(dataList);
    }

    protected override void SetData()
    {
        _myTeamUnitList.Clear();
        _heroInfoList = QueryData._HeroInfo._HeroInfoDataList;
        _heroInfoList.ForEach((obj) =>
        {
            UIDataModel.UIUnitData unitData = new UIDataModel.UIUnitData();
            // A hero is selected when the caller's list contains it; an empty list selects nobody.
            bool isSelected = _loadedUserDataList.Count > 0 ? _loadedUserDataList.Contains((eUnitName)obj._heroInfo.hero_seq) : false;

            unitData._isSelected = isSelected;

            unitData.CreateHeroSelectObject(obj, isSelected, GetHeroStatus(obj));
            _myTeamUnitList.Add(unitData);
        });

        UIUnitSorter.AddSaveSlotHeroSorter();
        UIUnitSorter.SortData(eUnitSort.WarPoint, ref _myTeamUnitList);
    }

    public override void BtnStartGame()
    {
        // Closes only when every slot is filled. Otherwise the check shows a notice and the popup
        // stays open.
        if(IsEnterAble())
        {
            SetupEnterHeroes();
            SaveData();

            SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(QuestionOut);

            ClearBtnPopUpBackReplace();
            BtnPopUpBack();
        }
    }

    /// <summary>
    /// Replaces the shared list with the slot units in slot order.
    /// </summary>
    void SetupEnterHeroes()
    {
        _loadedUserDataList.Clear();

        for(int i = 0; i < _slotList.Count; i++)
        {
            _loadedUserDataList.Add(_slotList[i]._currentSlotUnitName);
        }
    }

    bool IsChangeUnit()
    {
        bool result = false;

        for(int i = 0; i < _slotList.Count; i++)
        {
            // Compares the team slot by slot; a slot beyond the list's length counts as changed if
            // it holds a unit. For example, list [A, B] against slots [A, C, empty] is a change at
            // index 1.
            if(i < _loadedUserDataList.Count ? _loadedUserDataList[i] != _slotList[i]._currentSlotUnitName : _slotList[i]._unitData != null)
            {
                result = true;
                break;
            }
        }

        return result;
    }

    private void QuestionOut()
    {
        if(IsChangeUnit())
        {
            // A changed team goes through the start button path, which needs every slot filled
            // before it saves and closes.
            BtnStartGame();
        }
        else
        {
            SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(QuestionOut);
            ClearBtnPopUpBackReplace();
            BtnPopUpBack();
        }
    }

    private bool IsEnterAble()
    {
        bool ret = false;

        // Relies on the callback running before the check returns; the override below always calls
        // it before returning.
        EnableCheckGameStart((result) => 
        {
            ret = result;
        });

        return ret;
    }

    protected override void EnableCheckGameStart(System.Action<bool> enterAble)
    {
        // Any empty slot blocks entry.
        bool result = _slotList.Find(obj => obj._unitData == null) == null ? false : true;

        if(result)
        {
            CreatePopNotice.LessArenaEnterHero();
            enterAble(false);
        }
        else
            enterAble(true);
    }
}
