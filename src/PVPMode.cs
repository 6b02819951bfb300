/*
 * Base for PVP modes. OnInit only creates a normal dungeon spawner, the UI is found in the scene
 * as UIBattleInfoPvp, and the mode type comes from the current network match, or the zero value
 * when there is none.
 */
using System;
using UnityEngine;
using PVP;

public class PVPMode : BattleMode
{
	public PVPMode(eStage_Type type) : base(type)
	{
	}

	protected override void OnInit(int stageIndex)
	{
		_MonsterSpawner = MonsterSpawnerNoramlDungeon.Create(SingletonScene<BattleManager>.Instance.transform);
	}

	protected override void SetUIInfoCompont()
	{
		_UIInfo = UnityEngine.Object.FindObjectOfType<UIBattleInfoPvp>();
	}

	public override eBattleModeType GetBattleModeType()
	{
		Match match = SingletonMono<NetWorker>.Instance._Match;
		return (match != null) ? match._PVPMode : 0;
	}
}
