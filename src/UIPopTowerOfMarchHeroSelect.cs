/*
 * Hero selection popup for the daily dungeon modes, built on the shared hero select popup through
 * overrides. SetupDailyDungeonInfo must supply the dungeon row before the overrides run, since
 * they read _info. The popup adds the server's recorded team for the stage unless a tower save
 * file already holds that hero, marks heroes the dungeon data rejects as unusable, and labels
 * heroes with their tower progress and difficulty. It allows a start only when every slot holds an
 * eligible hero, and on exit it saves the chosen team under a file name built from Daily_Idx.
 */
using System.Collections.Generic;
using DataTable;
using Model;
using Network;
using PacketModel;
using QueryForm;
using UIDataModel;
using UnityEngine;

public class UIPopTowerOfMarchHeroSelect : UIPopSelectHero
{
    protected Model.Daily_Base _info;

    public override void Setup(DataForm.StageInfo stageData)
    {
        // The save list for this stage is created before the base setup runs.
        QueryData._DailyDungeon.CreateSaveList(stageData.Stage_Idx);
        base.Setup(stageData);
    }

    protected override void LoadUserOtherData()
    {
        // A stage with no server record adds nothing.
        AdvanceTowerList info = QueryData._DailyDungeon.FindTowerOfMarchStageInfo(_info.Battle_Mode_Type_Idx);
        if (info != null)
        {
            AddHeroData((eUnitName)info.hero1);
            AddHeroData((eUnitName)info.hero2);
            AddHeroData((eUnitName)info.hero3);
        }
    }

    private void AddHeroData(eUnitName unitName)
    {
        // A hero already present in any tower save file is skipped, so it is not added a second
        // time.
        if (IsExistLocalUnit(unitName))
        {
            return;
        }

        _loadedUserDataList.Add(unitName);
    }

    public override void Exit()
    {
        // The slots are saved before the base exit runs.
        SaveUserData();

        base.Exit();
    }

    protected override void SetData()
    {
        base.SetData();

        // Adds the save-slot sorter, then sorts the team list by battle power.
        UIUnitSorter.AddSaveSlotHeroSorter();
        UIUnitSorter.SortData(eUnitSort.WarPoint, ref _myTeamUnitList);
    }

    public void SetupDailyDungeonInfo(Model.Daily_Base baseInfo)
    {
        _info = baseInfo;
    }

    protected override eCollectStatus GetHeroStatus(HeroInfoData info)
    {
        // Eligibility is decided by the shared dungeon data for this mode and row.
        if (!QueryData._DailyDungeon.IsTowerOfMarchEnter((eUnitName)info._heroInfo.hero_seq, _info.Battle_Mode_Type_Idx, _info))
        {
            return eCollectStatus.Unusable;
        }

        return eCollectStatus.Summoned;
    }

    private bool IsExistLocalUnit(eUnitName unitName)
    {
        DataTable.Daily_Base daily_Base = GameData.GetTable<DataTable.Daily_Base>();
        // Walks every battle mode from Tower_Main to Tower_Hell by integer value and reads each
        // stage's save file; the first file holding the unit returns true.
        for (eBattleModeType battleMode = eBattleModeType.Daily_Dungeon_Tower_Main; (int)battleMode <= (int)eBattleModeType.Daily_Dungeon_Tower_Hell; battleMode++)
        {
            Model.Daily_Base dailyDungeon_Base = daily_Base.FindToBattleModeTypeIdx((int)battleMode);
            List<eUnitName> list = BLUtils.LoadUnitList(BLUtils.GetTowerOfMarchSaveFileName(dailyDungeon_Base.Daily_Idx));
            if (list == null || list.Count == 0)
            {
                continue;
            }

            foreach (eUnitName item in list)
            {
                if (item == unitName)
                {
                    return true;
                }
            }
        }

        return false;
    }

    protected override string GetPlayType(eUnitName unitName)
    {
        // DeathRoom and Destroyer have no tower progress, so no label is shown.
        if (IsNotTowerOfMatch()) return string.Empty;

        AdvanceTowerList info = QueryData._DailyDungeon.GetAdvenceTowerList(unitName);
        ePlayType type = ePlayType.None;
        // With no server record, a hero found in a local tower save counts as playing, and any
        // other hero gets no label; with a record, cleartype 1 means complete and any other value
        // means playing.
        if (info == null)
        {
            if (IsExistLocalUnit(unitName))
            {
                type = ePlayType.Playing;
            }
            else
            {
                type = ePlayType.None;
            }
        }
        else
        {
            if (info.cleartype == 1)
            {
                type = ePlayType.Complete;
            }
            else
            {
                type = ePlayType.Playing;
            }
        }

        switch (type)
        {
            case ePlayType.Playing:
                return DataString.GetUIString("daily_dungeon_tower_hero_participation");
            case ePlayType.Complete:
                return DataString.GetUIString("daily_dungeon_tower_hero_complete");
            default:
                return string.Empty;
        }
    }

    protected override string GetDifficultyString(eUnitName unitName)
    {
        if (IsNotTowerOfMatch()) return string.Empty;

        DataTable.Daily_Base daily_Base = GameData.GetTable<DataTable.Daily_Base>();
        // Tower modes are checked from the lowest enum value up; the first stage whose team list
        // holds the unit supplies the difficulty text.
        for (eBattleModeType battleMode = eBattleModeType.Daily_Dungeon_Tower_Main; (int)battleMode <= (int)eBattleModeType.Daily_Dungeon_Tower_Hell; battleMode++)
        {
            Model.Daily_Base dungeon = daily_Base.FindToBattleModeTypeIdx((int)battleMode);
            AdvanceTowerList targetInfo = QueryData._DailyDungeon.FindTowerOfMarchStageInfo((int)battleMode);
            List<eUnitName> list = QueryData._DailyDungeon.GetTowerUnitList(targetInfo, dungeon.Daily_Idx, dungeon);
            if (list == null || list.Count == 0)
            {
                continue;
            }

            foreach (eUnitName item in list)
            {
                if (item == unitName)
                {
                    return DataString.GetUIString(daily_Base.FindToBattleModeTypeIdx((int)battleMode).Daily_Difficulty_String_KeyValue);
                }
            }
        }

        return string.Empty;
    }

    private bool IsNotTowerOfMatch()
    {
        return _info.Battle_Mode_Type_Idx == (int)eBattleModeType.Daily_Dungeon_DeathRoom || _info.Battle_Mode_Type_Idx == (int)eBattleModeType.Daily_Dungeon_Destroyer ;
    }

    protected override string GetSaveFileName()
    {
        return BLUtils.GetTowerOfMarchSaveFileName(_info.Daily_Idx);
    }

    protected override bool ItemClickPreviousCheck(GameObject go)
    {
        UIHeroListObject component = go.GetComponent<UIHeroListObject>();
        // An ineligible hero cannot be picked; the click is refused with a notice.
        if (!CheckPossibleHero(component._data))
        {
            CreatePopNotice.DailyTowerEnterError();
            return false;
        }

        return true;
    }

    protected override void PrvCheckDeleteSlot(eTeamSlotName name)
    {
        UnitSlotData data = FindSlotUnitData(name);
        // An empty or missing slot is ignored; only a filled slot is cleared.
        if (data == null || data._currentSlotUnitName == eUnitName.none)
        {
            return;
        }

        DeleteSlot(name);
        return;
    }

    public override void BtnStartGame()
    {
        EnableCheckGameStart(delegate (bool result)
        {
            if (result) MoveScene();
        });
    }

    protected override void EnableCheckGameStart(System.Action<bool> enterAble)
    {
        bool result = true;
        // Stops at the first empty or ineligible slot, so only one notice is shown; the callback
        // then runs once with the result.
        foreach (UnitSlotData item in _slotList)
        {
            if (item._currentSlotUnitName == eUnitName.none)
            {
                CreatePopNotice.FullTowerMatchEnterHero();
                result = false;
                break;
            }

            if (!CheckPossibleHero(item._unitData))
            {
                CreatePopNotice.DailyTowerEnterError();
                result = false;
                break;
            }
        }

        enterAble(result);
    }

    protected bool isLevelEnough(UIUnitData data)
    {
        // Compares the dungeon's open team level with the level of one hero.
        return _info.Daily_Open_TeamLv <= data._HeroData._heroInfo.hero_level;
    }

    protected bool CheckPossibleHero(UIUnitData data)
    {
        return QueryData._DailyDungeon.IsTowerOfMarchEnter((eUnitName)data._HeroData._heroInfo.hero_seq, _info.Battle_Mode_Type_Idx, _info);
    }

    protected override void SaveData()
    {
        // Saves the hero slots; SaveUserData gives outside callers the same path.
        SaveHeroSlot();
    }

    public void SaveUserData()
    {
        SaveData();
    }
}
