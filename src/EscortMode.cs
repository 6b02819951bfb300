/*
 * Adds an escort NPC to a standard PVE stage. The NPC's data comes from the stage's Escort_Npc id,
 * looked up in the EscortNPC table. OnInit creates the unit after the base setup. DoSetup then
 * configures it against the main player and registers it with the unit manager, so it is in
 * _UnitManager._Npcs when SetupUI builds its UI. The NPC's AI starts on stage_start and stops on
 * stage_clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitFactory;

public class EscortMode : PVEMode
{
	private Unit _npc;

	public EscortMode(eStage_Type type) : base(type)
	{
	}

	protected override void OnInit(int stageIndex)
	{
		base.OnInit(stageIndex);
		this.CreateNPC(stageIndex);
	}

	protected override void DoSetup(int stageIndex, Unit mainPlayer)
	{
		base.DoSetup(stageIndex, mainPlayer);
		this.SetupNPC(_npc, stageIndex, mainPlayer);
	}

	private Model.Escort_Npc GetNPCData(int stageIndex)
	{
		int npcId = GameData.GetTable<DataTable.StageInfo>().GetData(stageIndex).Escort_Npc;
		return GameData.GetTable<DataTable.EscortNPC>().GetData(npcId);
	}

	private void CreateNPC(int stageIndex)
	{
		Model.Escort_Npc npcData = GetNPCData(stageIndex);
		_npc = EntityFactory.CreateUnitNPC(npcData);
	}

	private void SetupNPC(Unit npc, int stageIndex, Unit mainPlayer)
	{
		EntityFactory.SetupNPC(npc, GetNPCData(stageIndex), mainPlayer);
		_UnitManager.AddUnit(npc);
	}

	public override void SetupUI(int stageIndex, Unit player, List<Unit> aiPlayers, Action onTimeOver = null)
	{
		base.SetupUI(stageIndex, player, aiPlayers, onTimeOver);

		SetUpNpcsUI(_UnitManager._Npcs);
	}

	private  void SetUpNpcsUI(List<Unit> npcs)
	{
		_UIInfo.CreateNpcBaseUi(npcs);
	}

	public override void BattleModeEvent(eBattleEvent msg)
	{
		base.BattleModeEvent(msg);
		switch (msg)
		{
		case eBattleEvent.stage_start:
		{
			_npc.RunAI();
		} break;
		case eBattleEvent.stage_clear:
		{
			_npc.StopAI();
		} break;
		}
	}
}
