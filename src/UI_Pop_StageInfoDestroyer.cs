/*
 * Destroyer stage info that loads saved heroes locally under its own key and allows entry only
 * when every party slot holds a hero; the first empty slot stops the scan, shows a notice and
 * passes false.
 */
using System;

public class UI_Pop_StageInfoDestroyer : UI_Pop_StageInfoDailyBase
{
    protected override void SetSavedHero()
    {
        SetSavedHeroLocalData();
    }

    protected override string GetSaveKey()
    {
        return ConstValues.FileSave._file_save_select_DailyDungeon_Destroyer_Hero_Key;
    }

    protected override void EnableCheckGameStart(Action<bool> enterAble)
    {
        bool isEnable = true;
        foreach (var hero in _root._playerSlots)
        {
            if (hero == eUnitName.none)
            {
                isEnable = false;
                break;
            }    
        }

        if (!isEnable)
        {
            CreatePopNotice.FullDestoryDungenEnterHeroCount();
        }
        
        enterAble(isEnable);
    }
}
