
/// <summary>
/// Runs a hero dungeon stage. A win sends the clear with stage, drop item, stars and first played
/// hero, then records the clear and checks quests when the reply arrives; a loss sends a stage
/// failure. It uses its own monster spawner, starts the wave directly with the go indicator hidden,
/// and neither creates nor disables blocks nor adjusts camera bounds.
/// </summary>
public class HeroDungeonMode : PVEMode
{
	public HeroDungeonMode(eStage_Type type) : base(type)
	{
	}

	public override eBLSceneName SetupResult(eBattleResult result)
	{
		eBLSceneName enterScene = eBLSceneName.BattleResult;
		if (result == eBattleResult.win)
		{
			Network.ServerControl._RealServer.HeroDungeonClear(_StageIndex, GetStageDropItemIdx(), GameData._battleResultData._clearStar, GetPlayHeroList()[0], (string resultProc) =>
			{
				QueryData._HeroDungeonInfo.AddHeroDungeonClearList(_StageIndex);
				QuestProcessMgr.Check_HeroDungeon_Win_Complete(_StageIndex, _MonsterSpawner);
			});
		}
		else
		{
			LoseProtocolSend();
		}
		return enterScene;
	}

	protected override void LoseProtocolSend()
	{
		DataForm.StageInfo stageInfo = BLUtils.GetStageInfoTable().GetData(_StageIndex);
		// Missing stage info falls back to Story_Normal for the mode type that is sent.
		eBattleModeType battleModeType = ((stageInfo != null) ? stageInfo.Battle_Mode_Type_Idx : eBattleModeType.Story_Normal);
		Network.ServerControl._RealServer.StageFail(_StageIndex, (int)battleModeType, GetPlayHeroList(), (string resultProc) =>
		{
			QuestProcessMgr.Check_HeroDungeon_Lose_Complete(_StageIndex);
		});
	}

	protected override void DoStartBattle()
	{
		HideGoIndicator();
		_waveTriggerControl.PoweredStartWave();
	}

	protected override void CreateMonsterSpawner(int stageIndex)
	{
		_MonsterSpawner = MonsterSpawnerHeroDungeon.Create(SingletonScene<BattleManager>.Instance.transform);
	}

	public override void AdjustCameraMinMax(UnityEngine.GameObject[] blocks, CameraDirecter camera)
	{
		// do nothing
	}

	protected override void CreateBlocks()
	{
		// do nothing
	}

	protected override void DisableBlocks()
	{
		// do nothing
	}
}
