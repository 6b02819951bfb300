/*
 * Hero dungeon stage info: the party is fixed to the dungeon's hero from Hero_Dungeon_Base, and
 * remaining plays come from the daily limit and that hero's play count. Starting sends a server
 * request before moving scenes.
 */
using DataTable;

public class UI_Pop_StageInfoHeroDungeon : UI_Pop_StageInfoComp
{
    public override void SetUp(UIPopStageInfo uiStageInfo)
    {
        base.SetUp(uiStageInfo);
    }

    private eUnitName GetUnitName()
    {
        return (eUnitName)GameData.GetTable<Hero_Dungeon_Base>().GetHeroIdx(_root.GetStage().Stage_Idx);
    }

    protected override void SetSavedHero()
    {
        _root._playerSlots.Clear();
        int maxPartyCount = 3;
        
        _root._playerSlots.Add(GetUnitName());
        var cnt = _root._playerSlots.Count;
        // cnt is 1 after adding the hero, so with maxPartyCount 3 two none slots follow: [hero,
        // none, none].
        for (int i = 0; i < maxPartyCount - cnt; i++)
        {
            _root._playerSlots.Add(eUnitName.none);
        }
    }

    protected override string GetSaveKey()
    {
        return "_file_save_select_Hero_Dungeon_Hero_Key";
    }

    public override int GetRemainCount(DataForm.StageInfo stageData)
    {
        var playCount = QueryData._HeroDungeonInfo.PlayCount((int) GetUnitName());
        var dailyDungeonDayPlayNumber = GameData.GetBalanceTableValueByInt(DataForm.Balance.Hero_Dungeon_Day_Play_Number);
        // E.g. a limit of 3 and 1 play gives 2; nothing here clamps the result at 0.
        var remainCount = dailyDungeonDayPlayNumber - playCount;
        return remainCount;
    }

    protected override void StartStage()
    {
        Network.ServerControl._RealServer.HeroDungeonStart(_root.GetStage().Stage_Idx, (int)GetUnitName(),
            (string obj) =>
            {
                MoveScene();
            });
    }
}
