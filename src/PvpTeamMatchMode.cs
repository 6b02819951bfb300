/*
 * Team match variant that keeps the base spawner setup and finds its UI as UIBattleInfoPvpMoba.
 */
using UnityEngine;

public class PvpTeamMatchMode : PVPMode
{
	public PvpTeamMatchMode(eStage_Type type) : base(type)
	{
	}

	protected override void OnInit(int stageIndex)
	{
		_MonsterSpawner = MonsterSpawnerNoramlDungeon.Create(SingletonScene<BattleManager>.Instance.transform);
	}

	protected override void SetUIInfoCompont()
	{
		_UIInfo = Object.FindObjectOfType<UIBattleInfoPvpMoba>();
	}
}
