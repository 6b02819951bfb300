/*
 * Drives the guild boss battle HUD on top of the shared PvE battle UI. Each hit on the boss
 * re-sums the red team's recorded boss damage, displays it, stores it in
 * QueryData._Guild._clientDamage and maps it to a phase through the Guild_Boss_Grade table. When
 * that phase passes the stored one, the stored phase is advanced, and the boss gets the phase's
 * buff while the label shows its guild point. Awake shield counts toggle a player skill and buff.
 * SetAwakeShild relies on CreateBattleBaseUi having captured the starting shield count first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBattleInfoPve_GuildBoss : UIBattleInfoPve
{
	public GameObject _gbDamage;

	public UILabel _gbDamageLabel;

	public GameObject _gbAwakeShiled;

	public UILabel _gbAwakeShiledLabel;

	public GameObject _gbDamageUp;

	public UILabel _gbDamageUpLabel1;

	public UILabel _gbDamageUpLabel2;

	public GameObject _gbBattleUser;

	public UILabel _gbBattleUserLable;

	public UIProgressBar _progressAwake;

	private int _startAwake;

	private static Action<Unit> das;

	public override void CreateBattleBaseUi(eStage_Type type, int stageIndex, Unit player, List<Unit> aiPlayers)
	{
		base.CreateBattleBaseUi(type, stageIndex, player, aiPlayers);
		// Starting shield count, used as the denominator of the awake progress bar in
		// SetAwakeShild.
		_startAwake = QueryData._Guild.GetWakeShiledCnt();
	}

	public override void ShowAwakeShield(int count)
	{
		_gbAwakeShiledLabel.text = count.ToString();
		bool hasShield = count > 0;
		// Skills change only when the shield appears or runs out; any other count only updates the
		// label.
		if (_gbAwakeShiled.activeSelf != hasShield)
		{
			_gbAwakeShiled.SetActive(hasShield);
			// Skill 40000 goes to level 1 on every player while shields remain, and to level 0
			// once they are gone.
			int level = ((!hasShield) ? 0 : 1);
			SingletonScene<UnitManager>.Instance._Players.ForEach(delegate(Unit obj)
			{
				obj._SkillManager.SetSkill(40000, level);
			});
			if (!hasShield)
			{
				SingletonScene<UnitManager>.Instance._Players.ForEach(delegate(Unit obj)
				{
					obj._BuffManager.RemoveBuff(4001);
				});
			}
		}
	}

	public override void ShowGuildBossDamage(int damage)
	{
		_gbDamage.SetActive(true);
		_gbDamageLabel.text = damage.ToString();
	}

	public override void ShowChangePhase(Unit unit, int beforePhase, int phase)
	{
		int guildPoint = 0;
		// Guild point comes from the grade table row for the newly reached phase.
		guildPoint += GameData.GetTable<DataTable.Guild_Boss_Grade>().GetGuildPoint(phase);
		_gbDamageUp.SetActive(true);
		_gbDamageUpLabel1.text = DataString.GetUIString("Guild_Boss_Play_Phase_Tip_1");
		_gbDamageUpLabel2.text = guildPoint.ToString();
		int buffIdx = GameData.GetTable<DataTable.Guild_Boss_Grade>().GetBuffIdx(phase);
		int buffLv = GameData.GetTable<DataTable.Guild_Boss_Grade>().GetBuffLv(phase);
		// Removing first means the buff is re-added at the level the table gives for this phase.
		unit.RemoveBuff(buffIdx);
		unit.AddBuffMySelf(buffIdx, buffLv, false, false);
	}

	public override void ShowBattleUser(int count)
	{
		_gbBattleUser.SetActive(true);
		_gbBattleUserLable.text = count.ToString();
	}

	public override void OnDamage(eDamageType damageType, int totalDamage, Unit defender, Unit attacker)
	{
		base.OnDamage(damageType, totalDamage, defender, attacker);
		if (defender.AmIBoss())
		{
			// Uses the team's cumulative boss damage from statistics, not this hit's totalDamage.
			int damage = GetDamage();
			int damagePhase = GetDamagePhase(damage);
			ShowGuildBossDamage(damage);
			QueryData._Guild._clientDamage = damage;
			int guildBossCurrentPhase = QueryData._Guild._guildBossCurrentPhase;
			// CheckPhase also writes the stored phase, so a phase change is reported only once.
			if (CheckPhase(guildBossCurrentPhase, damagePhase))
			{
				ShowChangePhase(defender, guildBossCurrentPhase, damagePhase);
			}
		}
	}

	private bool CheckPhase(int beforePhase, int phase)
	{
		// Phase only moves forward: with stored 2, a damage phase of 1 keeps 2 and returns false,
		// while 3 stores 3 and returns true.
		bool result = phase > beforePhase;
		QueryData._Guild._guildBossCurrentPhase = ((!result) ? beforePhase : phase);
		return result;
	}

	private int GetDamagePhase(int damage)
	{
		return GameData.GetTable<DataTable.Guild_Boss_Grade>().GetHpIdx(damage);
	}

	private int GetDamage()
	{
		List<Staticstics> redTeamStaticstics = BattleStatisticsManager._Instance.GetRedTeamStaticstics();
		int totalDamage = 0;
		redTeamStaticstics.ForEach(delegate(Staticstics obj)
		{
			// Each unit's value is truncated to int before being added.
			totalDamage += (int)obj.GetGiveBossDameage();
		});
		return totalDamage;
	}

	public override void SetAwakeShild()
	{
		int shieldCount = QueryData._Guild.UseWakeShiledCnt();
		ShowAwakeShield(shieldCount);
		// Shows the remaining share of the starting shields, e.g. 3 left of 5 gives 0.6.
		_progressAwake.value = shieldCount / (_startAwake * 1f);
	}
}
