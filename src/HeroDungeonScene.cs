/*
 * Sets the hero dungeon AI flag after base setup and starts players in battle AI mode.
 */
using DataTable;
using UnityEngine;

public class HeroDungeonScene : BattleScene
{
	protected override void OnAwake()
	{
		base.OnAwake();
        UnitAINC._IsHeroDungeon = true;
    }

    protected override void SetAIStartMode()
    {
        SetPlayerAIMode(eAINonBattle.battleMode);
    }
}
