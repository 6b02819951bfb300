/*
 * Runs a standard PVE stage but, once the base UI setup finishes, raises the attack point of the
 * player and of every AI player.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ExterminateMode : PVEMode
{
	public ExterminateMode(eStage_Type type) : base(type)
	{
	}
		
	public override void SetupUI(int stageIndex, Unit player, List<Unit> aiPlayers, Action onTimeOver = null)
	{
		base.SetupUI(stageIndex, player, aiPlayers, onTimeOver);

		player._stat.IncreaseAttackPoint();
		foreach (Unit ai in aiPlayers)
		{
			ai._stat.IncreaseAttackPoint();
		}
	}	
}
