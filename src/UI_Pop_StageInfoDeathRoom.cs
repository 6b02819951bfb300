/*
 * Death room stage info for a one-hero party: GetmaxSlot is 1 and saved heroes load from local
 * data under the death room key. Entry needs slot 0 filled; otherwise a hero-select notice shows
 * and enterAble gets false.
 */
using System;
using ConstValues;
using DataForm;
using DataTable;
using Network;
using UnityEngine;

public class UI_Pop_StageInfoDeathRoom : UI_Pop_StageInfoDailyBase
{
    private int _slotCount = 1;

    protected override void SetSavedHero()
    {
        SetSavedHeroLocalData();
    }

    protected override string GetSaveKey()
    {
        return FileSave._file_save_select_DailyDungeon_DeathRoom_Hero_Key;
    }

    protected override void EnableCheckGameStart(Action<bool> enterAble)
    {
        bool isEnable = true;
        if(_root._playerSlots[0] == eUnitName.none)
        {
            CreatePopNotice.SelectPvpEnterHero();
            isEnable = false;
        }
        enterAble(isEnable);
    }

    public override int GetmaxSlot()
    {
        return _slotCount;
    }
}
