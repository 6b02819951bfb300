/*
 * Two hero selection popups built on the tower of march version. Each one sets its own slot count,
 * its own save key for the chosen team, and treats every hero as summoned. The one-slot version
 * swaps the hero when a different one is picked while the slot is full, then rechecks the start
 * button.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Three-slot team. The first slot is the leader.
/// </summary>
public class UIPopDestroyerHeroSelect : UIPopTowerOfMarchHeroSelect
{
    protected override void CreateSlot()
    {
        _slotList = new List<UnitSlotData>();
        _slotList.Add(new UnitSlotData(eTeamSlotName.slot_1)); //리더
        _slotList.Add(new UnitSlotData(eTeamSlotName.slot_2));
        _slotList.Add(new UnitSlotData(eTeamSlotName.slot_3));

        //슬롯 사이즈 정리
        SlotSetting(_slotList.Count);
    }

    protected override string GetSaveFileName()
    {
        return ConstValues.FileSave._file_save_select_DailyDungeon_Destroyer_Hero_Key;
    }

    protected override eCollectStatus GetHeroStatus(QueryForm.HeroInfoData info)
    {
        return eCollectStatus.Summoned;
    }

    protected override bool ItemClickPreviousCheck(GameObject go)
    {
        return true;
    }
}

/// <summary>
/// Single-slot team, where picking a new hero replaces the current one.
/// </summary>
public class UIPopRoomOfDeathHeroSelect : UIPopTowerOfMarchHeroSelect
{
    protected override void CreateSlot()
    {
        _slotList = new List<UnitSlotData>();
        _slotList.Add(new UnitSlotData(eTeamSlotName.slot_1)); //리더

        //슬롯 사이즈 정리
        SlotSetting(_slotList.Count);
    }

    protected override string GetSaveFileName()
    {
        return ConstValues.FileSave._file_save_select_DailyDungeon_DeathRoom_Hero_Key;
    }

    protected override eCollectStatus GetHeroStatus(QueryForm.HeroInfoData info)
    {
        return eCollectStatus.Summoned;
    }

    protected override bool ItemClickPreviousCheck(GameObject go)
    {
        return true;
    }

    protected override void InsertTeamPlayer(GameObject go, bool isWarPointCount, bool heroSoundPlay)
    {
        var unitObj = go.GetComponent<UIDataModel.UIHeroListObject>();
        // A full slot holding a different hero is emptied first, so the base insert can place the
        // new one.
        if (IsSingleSlotNewInsertTeamPlayer(unitObj._data._HeroData))
        {
            DeleteSlot(_slotList[0]._eTeamSlot);
        }
        base.InsertTeamPlayer(go, isWarPointCount, heroSoundPlay);

        //최소한의 조건이 되면 버튼 활성화
        CheckStartBtnActive();
    }

    private bool IsSingleSlotFull()
    {
        return _slotList[0]._currentSlotUnitName != eUnitName.none;
    }
    
    private bool IsSingleSlotNewInsertTeamPlayer(QueryForm.HeroInfoData info)
    {
        // True only with one slot that is full and holds a unit whose value, cast to int, differs
        // from the picked hero's sequence number.
        return (IsSingeSlot()) && ((int) _slotList[0]._currentSlotUnitName != info._heroInfo.hero_seq) && IsSingleSlotFull();
    }

    private bool IsSingeSlot()
    {
        return _slotList.Count == 1;
    }

    /// <summary>
    /// Empty, so no data beyond the base class's is loaded for this popup.
    /// </summary>
    protected override void LoadUserOtherData()
    {
    
    }
    
    /// <summary>
    /// Removes the slot straight away, with no extra check before the delete.
    /// </summary>
    protected override void PrvCheckDeleteSlot(eTeamSlotName name)
    {
        DeleteSlot(name);
    }
}
