/*
 * Reports the daily destruction dungeon result. A win sends the first three played hero sequence
 * numbers along with the daily base row found by stage index. A loss only runs the quest check,
 * and the daily dungeon result scene is returned in both cases.
 */
using System;
using DataTable;
using DataForm;

using Network;

/// <summary>
/// eStage_Type Mode Object
/// </summary>
public class DailyDestructionMode : PVEMode
{
    public DailyDestructionMode(eStage_Type type) : base(type) { }

    public override eBLSceneName SetupResult(eBattleResult result)
    {
        var resultSceneName = eBLSceneName.DailyDungeonResult;

        Model.Daily_Base info = GameData.GetTable<DataTable.Daily_Base>().FindToDailyIdx(this._StageIndex);
        if (result == eBattleResult.Win)
        {
            // Needs at least three entries in GameData._heroInfoList, or the indexing throws; the
            // list is rebuilt on each of the three calls.
            ServerControl._RealServer.DailyDungeon_TowerOfMarchClear(info.Daily_Idx, info.Battle_Mode_Type_Idx,
                 GetPlayHeroList()[0], GetPlayHeroList()[1], GetPlayHeroList()[2], (resultProc)=>{
                     QuestProcessMgr.Check_DailyDungeon_Win_Complete((eBattleModeType)info.Battle_Mode_Type_Idx);
                 });
        }
        else
        {
            QuestProcessMgr.Check_DailyDungeon_Lose_Complete((eBattleModeType)info.Battle_Mode_Type_Idx);
        }
        // Android Back Btn BackStack 제외
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
        return resultSceneName;
    }
}
