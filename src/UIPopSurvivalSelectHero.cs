/*
 * Hero selection for survival mode, where each hero's health and mana carry over between battles.
 * The list is built from the survival record: a hero on first use starts at full stats, and
 * otherwise keeps the stored values. Heroes at 0 HP are marked dead, cannot be picked, and are not
 * restored from the saved team. The grid is sorted by slot and dead status, and filtered by the
 * chosen tab. The start button and the back action save the team and close instead of starting a
 * battle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataTable;
using Model;
using QueryForm;
using DataForm;

public class UIPopSurvivalSelectHero : UIPopSelectHero
{
    protected override string GetSaveFileName()
    {
        return ConstValues.FileSave._file_save_select_SurvivalTeam_Hero_Key;
    }

    protected override void SaveData()
    {
        SaveHeroSlot();
    }

    public override bool CanEnterStageHero(UnitSlotData data)
    {
        // Any hero may enter a survival slot.
        return true;
    }

    protected override void InsertSaveUserHero()
    {
        for (int cnt = 0; cnt < _loadedUserDataList.Count; ++cnt)
        {
            UIDataModel.UIUnitData unitData = FindUnitData(_loadedUserDataList[cnt]);
            if (unitData != null && unitData._currentHp > 0.0f)
            {
                // Saved hero n goes into slot n + 1 only if the hero is found and still has HP, so
                // a dead hero leaves its slot empty.
                InsertPlayer((eTeamSlotName)(cnt + 1), unitData, cnt == 0);
            }
        }

        // War point is updated after a 0.5 second delay. Invoke finds the method by name, so the
        // string must match the method name.
        Invoke("UpDateWarPoint", 0.5f);
    }

    protected override void SetData()
    {
        _myTeamUnitList.Clear();
        List<HeroInfoData> heroInfoList = QueryData._HeroInfo._HeroInfoDataList;
        heroInfoList.ForEach((obj) =>
        {
            UIDataModel.UIUnitData unitData = new UIDataModel.UIUnitData();
            // Selection and slot name both come from the slots currently filled.
            bool isSelected = IsIncludeSlot((eUnitName)obj._heroInfo.hero_seq, false);

            unitData.CreateHeroSelectObject(obj, isSelected, GetHeroStatus(obj));
            unitData._partType = eUIPartType.SurvivalInfo;
            unitData._teamSlotName = FIndSlot((eUnitName)obj._heroInfo.hero_seq);
            unitData._showCurrentHpMpGague = true;
            unitData._isImpossibleEnterTeam = false;
            unitData._doNotDisplayEnterMark = true;

            SurvivalHeroInfo findHeroInfo = QueryData._SurvivalInfo.FindHeroInfo((int)unitData._name);
            if (findHeroInfo != null)
            {
                // On first use a hero starts at its total max HP; otherwise the HP stored in the
                // survival record is used.
                unitData._currentHp = !findHeroInfo.IsFirstUse() ? findHeroInfo._hp : unitData._stat.GetTotalStatValue(eProperty.MaxHp);
                unitData._currentMp = !findHeroInfo.IsFirstUse() ? findHeroInfo._mp : unitData._stat.GetTotalStatValue(eProperty.MaxMp);
                // Heroes with exactly 0 HP are flagged dead.
                unitData._isDead = unitData._currentHp == 0 ? true : false;
            }

            // Every hero is shown as summoned, whatever its collection state.
            unitData._collectedStatus = eCollectStatus.Summoned;

            _myTeamUnitList.Add(unitData);
        });
    }

    protected override bool ItemClickPreviousCheck(GameObject go)
    {
        UIDataModel.UIHeroListObject component = go.GetComponent<UIDataModel.UIHeroListObject>();

        // A hero with 0 HP cannot be picked.
        if (component._data._currentHp == 0)
            return false;

        return true;
    }

    protected override void TeamCheckSetSelected()
    {
        _myTeamUnitList.ForEach((obj) =>
        {
            obj._isSelected = IsIncludeSlot((eUnitName)obj._HeroData._heroInfo.hero_seq, false);
        });
    }

    public override void Setup(DataForm.StageInfo stageData = null)
    {
        base.Setup(stageData);

        SetBtnNameWithTitle();

        SetBtnPopUpBackReplace(DefaultSave);

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(DefaultSave);

        // Turns on the top menu bonus event display for the survival main mode.
        UIManager._Instance._TopMenu.SetBonusEvent(eBattleModeType.Survival_Main);
    }

    public override void Exit()
    {
        base.Exit();

        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(DefaultSave);
    }

    void DefaultSave()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(DefaultSave);

        SaveData();
        ClearBtnPopUpBackReplace();
        BtnPopUpBack();
    }

    protected override void CreateGrid(eGridSortType eType)
    {
        ArrayList dataList = new ArrayList();

        // Adds the dead status and saved slot sorters before sorting by slot.
        UIUnitSorter.AddDeadStatusSorter();
        UIUnitSorter.AddSaveSlotHeroSorter();
        UIUnitSorter.SortData(eUnitSort.Slot, ref _myTeamUnitList);
        
        _myTeamUnitList.ForEach((obj) =>
        {
            // Clears the slot name of heroes not in a slot, so leftover values do not affect the
            // display.
            obj._teamSlotName = !IsIncludeSlot(obj._name, false) ? eTeamSlotName.none : obj._teamSlotName;
            obj._isSelected = IsIncludeSlot(obj._name, false) ? true : false;

            if(eType == eGridSortType.all)
            {
                dataList.Add(obj);
            }
            else if(eType == eGridSortType.Tanker && obj._baseUnitData.Role_Idx == eUnitRole.tanker)
            {
                dataList.Add(obj);
            }
            else if (eType == eGridSortType.DameageDealer && obj._baseUnitData.Role_Idx == eUnitRole.dealer)
            {
                dataList.Add(obj);
            }
            else if (eType == eGridSortType.Support && obj._baseUnitData.Role_Idx == eUnitRole.supporter)
            {
                dataList.Add(obj);
            }            
            else if(eType == eGridSortType.Recommend && obj._experienceHeroStatus != eExpreienceHeroStatus.None)
            {
                dataList.Add(obj);
            }
        });


        _heroGrid.SetData(dataList);
    }

    private void SetBtnNameWithTitle()
    {
        _component.SetTitle(DataString.GetUIString("Survival_Hero_Select_Title"));
        _component.SetStartBtnName(DataString.GetUIString("BHM_UI_Save"));
    }

    /// <summary>
    /// The start button is labelled Save here: it saves the team and closes without entering a
    /// stage.
    /// </summary>
    public override void BtnStartGame()
    {
        SaveData();
        ClearBtnPopUpBackReplace();
        BtnPopUpBack();
    }
}
