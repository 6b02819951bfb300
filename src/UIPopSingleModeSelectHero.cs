/*
 * Hero selection for single mode stages. Slot count, the banned hero and an optional story hero
 * come from the stage data. Saved heroes fill slots in saved order. If the stage has a story hero,
 * it always takes the last slot, is marked on that slot and cannot be removed. The banned hero is
 * shown as unable to enter and cannot be picked. Closing through the popup back action or the
 * Android back key saves the team first.
 */
using DataForm;
using PacketModel;
using QueryForm;
using System.Collections.Generic;
using UnityEngine;

public class UIPopSingleModeSelectHero : UIPopSelectHero
{
    public override void Setup(DataForm.StageInfo stageData = null)
    {
        base.Setup(stageData);

        // Routes the popup back action to DefaultSave, so leaving stores the current team.
        SetBtnPopUpBackReplace(DefaultSave);

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(DefaultSave);
    }

    public override void Exit()
    {
        base.Exit();

        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(DefaultSave);
    }

    void DefaultSave()
    {
        // Unregisters itself first, so the back key does not call it again after the popup is
        // gone.
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(DefaultSave);

        SaveData();
        ClearBtnPopUpBackReplace();
        BtnPopUpBack();
    }
    
    /// <summary>
    /// Saved hero number n goes into slot n + 1. Entries beyond the stage's entry count are
    /// ignored. A skipped banned hero leaves its slot empty, because slots are tied to list
    /// position.
    /// </summary>
    protected override void InsertSaveUserHero()
    {
        int heroEntryCount = _stageInfo.Hero_Entry_Num;

        for (int cnt = 0; cnt < _loadedUserDataList.Count; ++cnt)
        {
            if (cnt >= heroEntryCount)
                continue;

            UIDataModel.UIUnitData unitData = FindUnitData(_loadedUserDataList[cnt]);
            
            if(unitData != null)
            {
                if (_stageInfo.Not_Entry_Hero_Idx == unitData._HeroData._heroInfo.hero_seq)
                    continue;

                // Only the first hero placed plays the insert sound.
                InsertPlayer((eTeamSlotName)(cnt + 1), unitData, cnt == 0);
            }
        }

        if (isStoryHeroInclude())
        {
            // The story hero's slot number equals the entry count. With 3 entries, a saved hero in
            // slot 3 is removed and the story hero takes its place.
            eTeamSlotName storyHeroSlot = (eTeamSlotName)heroEntryCount;

            UIDataModel.UIUnitData storyHero = CreateStoryHero();
            DeleteSlot(storyHeroSlot);
            InsertPlayer(storyHeroSlot, storyHero, false);
        }

        UpDateWarPoint();
    }

    private UIDataModel.UIUnitData CreateStoryHero()
    {
        UIDataModel.UIUnitData newStoryHeroData = new UIDataModel.UIUnitData();
        DataTable.Story_Hero_Table storyHeroTable = GameData.GetTable<DataTable.Story_Hero_Table>();
        Model.Story_Hero_Table storyHero = storyHeroTable.FindStory(_stageInfo.Story_Hero_Idx);
        // Builds hero data from the story hero table row named by the stage. It is marked
        // unusable, so it is not counted as an owned hero.
        QueryForm.HeroInfoData heroInfo = QueryData._HeroInfo.CreateStoryHero(storyHero.Hero_Idx, storyHero);
        newStoryHeroData.CreateHeroSelectObject(heroInfo, false, eCollectStatus.Unusable);
        return newStoryHeroData;
    }

    private bool isStoryHeroInclude()
    {
        // A story hero index of 0 means the stage has no story hero.
        return _stageInfo.Story_Hero_Idx != 0;
    }

    private bool IsLastSlot(int slot)
    {
        return slot == _stageInfo.Hero_Entry_Num;
    }

    private void SetStoryHero(eTeamSlotName slot, bool isStoryHero)
    {
        // Slot enum values start at 1, while the slot model list is zero-based.
        _component._slotModelList[((int)slot) - 1]._storyModeHero.SetActive(isStoryHero);
    }

    protected override void InsertPlayer(eTeamSlotName slot, UIDataModel.UIUnitData data, bool playSound)
    {
        base.InsertPlayer(slot, data, playSound);

        // Refreshes the story marker after each insert, so it shows only on the last slot and only
        // when a story hero exists.
        SetStoryHero(slot, isStoryHeroInclude() && IsLastSlot((int)slot));
    }

    protected override void PrvCheckDeleteSlot(eTeamSlotName name)
    {
        // Blocks removing the story hero's slot and shows a notice instead.
        if(isStoryHeroInclude() && IsLastSlot((int)name))
        {
            CreatePopNotice.NotSelectStoryHero();
            return;
        }

        base.PrvCheckDeleteSlot(name);
    }

    protected override void DeleteSlot(eTeamSlotName slot)
    {
        base.DeleteSlot(slot);
        SetStoryHero(slot, isStoryHeroInclude() && IsLastSlot((int)slot));
    }
    
    protected override void SetData()
    {
        _myTeamUnitList.Clear();
        _heroInfoList = QueryData._HeroInfo._HeroInfoDataList;
        _heroInfoList.ForEach((obj) =>
        {
            UIDataModel.UIUnitData unitData = new UIDataModel.UIUnitData();
            // Marks a hero as selected when it appears in the saved team list; an empty list
            // selects nobody.
            bool isSelected = _loadedUserDataList.Count > 0 ? _loadedUserDataList.Contains((eUnitName)obj._heroInfo.hero_seq) : false;
            // The stage's banned hero stays in the list, but is flagged as unable to enter.
            bool isImpossible = obj._heroInfo.hero_seq == _stageInfo.Not_Entry_Hero_Idx;

            unitData._doNotDisplayEnterMark = true;
            unitData._isImpossibleEnterTeam = isImpossible;

            unitData.CreateHeroSelectObject(obj, isSelected, GetHeroStatus(obj));
            _myTeamUnitList.Add(unitData);
        });
    }

    protected override bool ItemClickPreviousCheck(GameObject go)
    {
        UIDataModel.UIHeroListObject component = go.GetComponent<UIDataModel.UIHeroListObject>();

        if (_stageInfo.Not_Entry_Hero_Idx == component._data._HeroData._heroInfo.hero_seq)
        {
            CreatePopNotice.CantHeroEnterStage();
            return false;
        }
            
        return true;
    }

    protected override void CreateSlot()
    {
        int stageHeroCount = _stageInfo.Hero_Entry_Num;

        _slotList = new List<UnitSlotData>();

        // Creates at most three slots, numbered from 1. An entry count of 2 makes slots 1 and 2,
        // and 5 still makes three slots, while SlotSetting receives the raw count.
        for (int i = 1; i < 4; ++i)
        {
            if (i <= stageHeroCount)
                _slotList.Add(new UnitSlotData((eTeamSlotName)i));
        }

        SlotSetting(stageHeroCount);
    }
}
