/*
 * Death match variant that creates the same spawner and finds its UI as UIBattleInfoPvpDeath.
 */
using UnityEngine;
using PVP;

public class PvpDeathMatchMode : PVPMode
{
	public PvpDeathMatchMode(eStage_Type type) : base(type)
	{
	}

	protected override void OnInit(int stageIndex)
	{
		_MonsterSpawner = MonsterSpawnerNoramlDungeon.Create(SingletonScene<BattleManager>.Instance.transform);
	}

	protected override void SetUIInfoCompont()
	{
		_UIInfo = Object.FindObjectOfType<UIBattleInfoPvpDeath>();
	}
}
