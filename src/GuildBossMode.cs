/*
 * Runs a guild boss fight on a PVE base. Before the base builds wave triggers, monster group ids
 * from the stage enemy table are written onto the map's group objects. Battle start launches all
 * waves at once and buffs the week's recommended heroes. Waves advance only through the shared
 * wave timer in Update, because monster deaths are ignored, and the stage counts as cleared when
 * no boss is present or the boss is dead. The result sends damage and an HP grade index to the
 * server and always leads to the guild boss result scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ExtensionMethods;

public class GuildBossMode : PVEMode
{
	public GuildBossMode(eStage_Type type) : base(type)
	{
	}

	public override eBLSceneName SetupResult(eBattleResult result)
	{
		// A win reports the boss's full HP as damage; otherwise the damage recorded on this client
		// is sent.
		int damage = GetDamage(result);
		eBLSceneName enterScene = eBLSceneName.GuildBossResult;
		List<Unit> players = _UnitManager._Players;
		PacketModel.GuildBossList guildBossList = QueryData._Guild.GetGuildBossByBattleIdx(QueryData._Guild._startedGuildBossBattleIdx);
		int awakeItemCnt = QueryData._Guild._useAwakeItemCnt;

		int hpIdx = GameData.GetTable<DataTable.Guild_Boss_Grade>().GetHpIdx(damage);
		QueryData._Guild._finishedGuildBossHpMax = guildBossList.total_hp;

		// The response callback is empty, so the returned scene does not depend on the server's
		// reply.
		Network.ServerControl._RealServer.GuildBossFinish((string obj) => { }, QueryData._Guild._guildInfo.guild_no, QueryData._Guild._guildBossDateInfo.week_start_date, QueryData._Guild._guildBossDateInfo.week_end_date, QueryData._Guild._startedGuildBossBattleIdx, guildBossList.boss_idx, damage, awakeItemCnt, hpIdx);
		SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();

		return enterScene;
	}

	public override void Update(float dt)
	{
		SurvivalUpdate(dt);
	}

	protected override void CreateMonsterSpawner(int stageIndex)
	{
		_MonsterSpawner = MonsterSpawnerGuildBoss.Create(SingletonScene<BattleManager>.Instance.transform);
	}

	protected override void DoCreateWaveTriggerAndBlocks(int stageIndex)
	{
		DataForm.StageEnemy mosterGroupData = GameData.GetTable<DataTable.StageEnemy>().GetData(GameData._currentStageIdx);
		GuildBossMap_Info mapInfo = UnityEngine.Object.FindObjectOfType<GuildBossMap_Info>();
		for (int i = 0; i < mapInfo._groupObjects.Length; i++)
		{
			// Group objects are matched to the list by position, so the list needs at least as
			// many entries as there are group objects.
			mapInfo._groupObjects[i]._monsterGroup = mosterGroupData.MosterGroupIdxList[i].Monster_Group_Idx;
		}
		base.DoCreateWaveTriggerAndBlocks(stageIndex);
	}

	protected override void DoStartBattle()
	{
		_waveTriggerControl.PoweredStartAllWave();

		foreach (Unit unit in _UnitManager._Players)
		{
			AddGuildBossBuff(unit);
		}
	}

	private void AddGuildBossBuff(Unit unit)
	{
		// Only heroes matching the weekly recommendation get the buff, at the level from the
		// reinforce table.
		if (QueryData._Guild.IsWeeklyHero((int)unit._UnitName))
		{
			Model.Guild_Boss_Reinforce_Hero guidBossReinforceHero = GameData.GetTable<DataTable.Guild_Boss_Reinforce_Hero>().GetData(QueryData._Guild._guildBossWeeklyRecommendHeroInfo.Buff_Idx);
			unit.AddBuffMySelf(QueryData._Guild._guildBossWeeklyRecommendHeroInfo.Buff_Idx, guidBossReinforceHero.Buff_Lv);
		}
	}

	private void SetActiveHud(bool flag)
	{
		UIBattleInfo uiBattleInfo = BattleManager.GetUIBattleInfo();
		if (null != uiBattleInfo)
		{
			uiBattleInfo.SetActiveHud(flag);
		}
	}

	protected override void OnMonsterDead()
	{
	}

	public override void WaveTrigger(int wave)
	{
		int w = wave;
		_waveTriggerControl._CurrentWave = w;
		Transform player = _UnitManager._ControllablePlayer._Transform;
		// Unlike the base trigger, this places the wave at once, with no cut scene or scenario
		// step.
		_MonsterSpawner.PlaceMonsterWave(w, _blockControl, _waveTriggerControl.GetCurrentWaveGroupData(), player);
	}

	public override bool IsClearMonsterInStage()
	{
		Unit mon = SingletonScene<UnitManager>.Instance._Monsters.Find(obj => obj.AmIBoss());
		return mon == null || mon.IsDead();
	}

	private int GetDamage(eBattleResult result)
	{
		return (result == eBattleResult.win) ? QueryData._Guild.GetBossHP() : QueryData._Guild._clientDamage;
	}

	protected override eUnitDir GetWaveDir()
	{
		return eUnitDir.none;
	}
}
