/*
 * Runs an under dungeon stage. The map's group objects get their monster groups from stage data,
 * and the HUD is hidden while the map's start animation plays. The result reports a clear or a
 * loss to the server and always returns the under dungeon result scene.
 */
using DataTable;
using DataForm;
using UnityEngine;
using Network;
using StaticFunction;
using StageEnemy = DataForm.StageEnemy;

public class UnderDungeonMode : PVEMode
{
    public UnderDungeonMode(eStage_Type type) : base(type) { }

    public override eBLSceneName SetupResult(eBattleResult result)
    {
        eBLSceneName moveScene = eBLSceneName.UnderDungeonResult;

        if (result == eBattleResult.victory)
        {
            // A clear sends the stage index and the sequence numbers of the first three heroes, so
            // three hero entries are required.
            ServerControl._RealServer.UnderDungeonClear((string obj) =>
            {
            } , _StageIndex, GameData._heroInfoList[0]._heroInfo.hero_seq, GameData._heroInfoList[1]._heroInfo.hero_seq, GameData._heroInfoList[2]._heroInfo.hero_seq);
        }
        else
        {
            LoseProtocolSend();
        }

        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
        return moveScene;
    }


    public override void Update(float dt)
    {
        SurvivalUpdate(dt);
    }

    protected override void CreateMonsterSpawner(int stageIndex)
    {
        _MonsterSpawner = MonsterSpawnerUnderDungeon.Create(SingletonScene<BattleManager>.Instance.transform);
    }
    protected override void DoCreateWaveTriggerAndBlocks(int stageIndex)
    {
        StageEnemy stageEnemy = GameData.GetTable<DataTable.StageEnemy>().GetData(GameData._currentStageIdx);
        UnderDungeonMap_Info info = Object.FindObjectOfType<UnderDungeonMap_Info>();
        // Group object i takes entry i of the stage's monster group list, which must be at least
        // as long. This runs before the base call so the values are already in place when it
        // creates the wave triggers and blocks.
        for(int index = 0; index < info._groupObjects.Length; ++index)
        {
            info._groupObjects[index]._monsterGroup = stageEnemy.MosterGroupIdxList[index].Monster_Group_Idx;
        }

        base.DoCreateWaveTriggerAndBlocks(stageIndex);
    }
    public override void StartGameBegin()
    {
        UnderDungeonMap_Info info = Object.FindObjectOfType<UnderDungeonMap_Info>();
        info.StartAnimation();
        SetActiveHud(false);
    }
    public override void StartGameEnd()
    {
        SetActiveHud(true);
    }
    private void SetActiveHud(bool flag)
    {
        UIBattleInfo ui = BattleManager.GetUIBattleInfo();
        if (null != ui)
        {
            ui.SetActiveHud(flag);
        }
    }

    public override bool IsReadyToBattle()
    {
        // Compares the enum values as ints, so any ready state at or past created counts as ready.
        return (int)(_readyState) >= (int)(eBattleReadyState.created);
    }

    protected override eUnitDir GetWaveDir()
    {
        return eUnitDir.none;
    }
}
