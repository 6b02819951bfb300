using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using ZeroFormatter;

// The rules a battle rests on: damage, critical, stats, buffs and a skill's effect, through the units the game builds.
// GameData holds one table set for the whole process; these tests write and load their own tables.
[Collection("GameData tables")]
public class BattleTests : IDisposable
{
	const eUnitName Orc = eUnitName.orcwarrior, Ogre = eUnitName.red_ogre, Hero = eUnitName.jordy;
	const int PAtkUpBuff = 1, PDefDownDebuff = 2;

	public BattleTests()
	{
		// Unity runs this before the first scene ([RuntimeInitializeOnLoadMethod]).
		ZeroFormatterInitializer.Register();
		Directory.CreateDirectory(BLUtils.GetGameDataSavePath());
		if (BLUtils.GetBLBaseCryptKey() == string.Empty)
		{
			string keyFile = Path.Combine(AppContext.BaseDirectory, "Resources", "AppConfig", "BaseCryptKey.txt");
			Directory.CreateDirectory(Path.GetDirectoryName(keyFile));
			File.WriteAllText(keyFile, "0123456789abcdef0123456789abcdef");
		}
		TableTests.WriteTable("Balance_Table", new Model.Balance_TableList { DataList = new List<Model.Balance_Table> {
			new Model.Balance_Table { ValueKey = DataForm.Balance.Damage_Formula_Def_Constant, Value = 5, CF_Text = "" },
			new Model.Balance_Table { ValueKey = DataForm.Balance.Damage_Formula_Resist_Constant, Value = 5, CF_Text = "" } } });
		TableTests.WriteTable("Element_Formula", new Model.Element_FormulaList { DataList = new List<Model.Element_Formula>() });
		TableTests.WriteTable("Hero_Synastry", new Model.Hero_SynastryList { DataList = new List<Model.Hero_Synastry>() });
		TableTests.WriteTable("Hero_StarGrade_Base", new Model.Hero_StarGrade_BaseList { DataList = new List<Model.Hero_StarGrade_Base> {
			new Model.Hero_StarGrade_Base { Idx = 1, Tier_Idx = 1, Star = 1, Nor_Str = 2, Nor_Con = 1.5f, Nor_Dex = 1, Nor_Int = 1, Power_Rate_Value = 1 } } });
		TableTests.WriteTable("Hero_Grade_Promotion", new Model.Hero_Grade_PromotionList { DataList = new List<Model.Hero_Grade_Promotion> {
			new Model.Hero_Grade_Promotion { Hero_Grade_Idx = (int)ePromotion.Lower, Hero_Garde_Text = "0", MaxHp = 1.5f, P_Atk = 1.2f } } });
		TableTests.WriteTable("Hero_Base_Stats", new Model.Hero_Base_StatsList { DataList = new List<Model.Hero_Base_Stats> {
			new Model.Hero_Base_Stats { Hero_Idx = (int)Hero, Hero_Tier = 1, GrowStr = 1, GrowCon = 2, AtkSpeed = 1, MoveSpeed = 5 } } });
		TableTests.WriteTable("Hero_Stats_Formula", new Model.Hero_Stats_FormulaList { DataList = new List<Model.Hero_Stats_Formula> {
			new Model.Hero_Stats_Formula { Hero_Idx = (int)Hero, Stats_Idx = (int)eProperty.MaxHp, Stat_Idx = (int)eMainStat.Con, Multi = 10, Plus = 100, Percent = 1 },
			new Model.Hero_Stats_Formula { Hero_Idx = (int)Hero, Stats_Idx = (int)eProperty.P_Atk, Stat_Idx = (int)eMainStat.Str, Multi = 3, Devide = 2, Percent = 1 } } });
		TableTests.WriteTable("Pvp_TeamMatch_Abilityup", new Model.Pvp_TeamMatch_AbilityupList { DataList = new List<Model.Pvp_TeamMatch_Abilityup> {
			new Model.Pvp_TeamMatch_Abilityup { Ability_Level = 0, Ability_TypeIdx = (int)DataForm.PvpTeamMatchAbilityup.AbilityType.Attack },
			new Model.Pvp_TeamMatch_Abilityup { Ability_Level = 0, Ability_TypeIdx = (int)DataForm.PvpTeamMatchAbilityup.AbilityType.Defence } } });
		TableTests.WriteTable("Action_Type", new Model.Action_TypeList { DataList = new List<Model.Action_Type> {
			new Model.Action_Type { Action_Type_Idx = (int)eActionType.p_atk, Buff_StatusProperty1_Idx = (int)eProperty.P_Atk, Buff_StatusProperty2_Idx = (int)eProperty.none, Buff_StatusProperty3_Idx = (int)eProperty.none },
			new Model.Action_Type { Action_Type_Idx = (int)eActionType.p_def, Buff_StatusProperty1_Idx = (int)eProperty.P_Def, Buff_StatusProperty2_Idx = (int)eProperty.none, Buff_StatusProperty3_Idx = (int)eProperty.none } } });
		// +50% physical attack on oneself for 1 s; -20 physical defence on an enemy for 1 s.
		TableTests.WriteTable("Buff_Base", new Model.Buff_BaseList { DataList = new List<Model.Buff_Base> {
			new Model.Buff_Base { Buff_Idx = PAtkUpBuff, Buff_Type = "buff", Buff_Target_Idx = (int)eTarget.me, Action_Type_Idx = (int)eActionType.p_atk, Buff_Val = 50, Buff_Val_Calculating_Type_Idx = (int)eMathType.per, Buff_DurationTime = 1 },
			new Model.Buff_Base { Buff_Idx = PDefDownDebuff, Buff_Type = "debuff", Buff_Target_Idx = (int)eTarget.enemy, Action_Type_Idx = (int)eActionType.p_def, Buff_Val = 20, Buff_Val_Calculating_Type_Idx = (int)eMathType.minus, Buff_DurationTime = 1 } } });
		// One optimisation row (flag 0) so every quality level has its flags; all off, so no effects are spawned.
		TableTests.WriteTable("Option_Table", new Model.Option_TableList { DataList = new List<Model.Option_Table> { new Model.Option_Table { Idx = 0 } } });
		TableTests.WriteTable("Stage_Base_Info", new Model.Stage_Base_InfoList { DataList = new List<Model.Stage_Base_Info>() });
		TableTests.WriteTable("Hero_A_Skill_Base", new Model.Hero_A_Skill_BaseList { DataList = new List<Model.Hero_A_Skill_Base>() });
		TableTests.WriteTable("Hero_P_Skill_Base", new Model.Hero_P_Skill_BaseList { DataList = new List<Model.Hero_P_Skill_Base>() });
		// The orc's normal attack: physical, +20 attack on its own, and the defence debuff on the one it hits.
		TableTests.WriteTable("Monster_A_Skill_Base", new Model.Monster_A_Skill_BaseList { DataList = new List<Model.Monster_A_Skill_Base> {
			new Model.Monster_A_Skill_Base { Monster_A_Skill_Idx = 1001, Monster_Idx = (int)Orc, Atk_Type_Idx = (int)eAtkType.normal, Skill_Slot_Num = (int)eSkillSlot.slot01,
				Target_Type_Idx = (int)eTarget.enemy, A_Skill_Type_Idx_1 = (int)eSkillEffectiveType.p_atk, A_Skill_Val_1 = 20, A_Skill_Val_Type_Idx_1 = (int)eMathType.plus,
				A_Skill_Buff_Type_Idx_1 = PDefDownDebuff, A_Skill_Buff_Level_Base_1 = 1, Shot_Eff = "", Attack_Eff_Resource = "", Monster_Skill_Animation = "", Hit_Ani = "", Attack_Event_Resource = "" } } });
	}

	readonly List<GameObject> _units = new List<GameObject>();

	// Units would otherwise go on updating in the frames of the tests that follow.
	public void Dispose()
	{
		_units.ForEach(UnityEngine.Object.DestroyImmediate);
	}

	// Monster rows differ from test to test; every other table is the constructor's.
	static void LoadTables(params Model.Monster_Base_Stats[] monsters)
	{
		TableTests.WriteTable("Monster_Base_Stats", new Model.Monster_Base_StatsList { DataList = new List<Model.Monster_Base_Stats>(monsters) });
		GameData._Instance.ClearAllTable();
		foreach (string name in new[] { "Balance", "Element_Formula", "HeroSynastry", "StarGrade", "Promotion", "Stats", "HeroStatsFormula",
			"PvpTeamMatchAbilityup", "ActionType", "Buff", "PassiveSkill", "ActiveSkill", "OptionTable", "StageInfo" })
			GameData._Instance.LoadTable(name);
		// Units only hit each other inside a battle. BattleManager.Init's other steps aim the stage scene's camera rig,
		// which is not here, so only its own CreateBattleMode step runs: a stage battle on the game's test stage (no waves).
		typeof(BattleManager).GetMethod("CreateBattleMode", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(SingletonScene<BattleManager>.Instance, new object[] { eStage_Type.Single_Destruction, ConstValues.Normal._testStageIndex, null });
	}

	static Model.Monster_Base_Stats Monster(eUnitName name, int hp = 1000, float pAtk = 0, float pDef = 0, float pen = 0, float resist = 0, float critChance = 0, float critRate = 0)
	{
		return new Model.Monster_Base_Stats { Monster_Idx = (int)name, Monster_Type_Idx = (int)eUnitType.mob, Monster_Hp = hp, P_Atk = pAtk, P_Def = pDef,
			P_Penetration = pen, P_Resist = resist, P_Crit_Run_Rate = critChance, P_Crit_Rate_Rate = critRate, Element_Name = "", resource = "", icon_resource = "", Monster_Bundle_Name = "" };
	}

	// The game's unit prefab ("ingame_common/Unit") and the unit's Spine art are not here: a root with a Projectilor,
	// a "graphic" child, under it a SkeletonAnimation tagged "unitsprite" and under that a hitbox collider stand in
	// for them. The rest is the game's own path (UnitCreator.OnFinish without art or weapons, then the spawner's Setup).
	Unit Spawn(eUnitType type, eUnitName name, int level)
	{
		var go = new GameObject(name.ToString());
		_units.Add(go);
		go.AddComponent<Projectilor>();
		var graphic = new GameObject("graphic");
		graphic.transform.parent = go.transform;
		var sprite = new GameObject(name.ToString());
		sprite.tag = ConstValues.Tags._unitsprite;
		sprite.transform.parent = graphic.transform;
		sprite.AddComponent<Spine.Unity.SkeletonAnimation>();
		var hitbox = new GameObject(ConstValues.ObjectName._nameHitBox);
		hitbox.transform.parent = sprite.transform;
		hitbox.AddComponent<BoxCollider2D>();

		DataForm.BaseStats data = GameData.GetTable<DataTable.Stats>().GetData(name);
		Unit unit = EntityFactory.AddComponent(type, name, go);
		var status = new DataTypes.UnitStatus { _unitName = name, _level = level, _starIndex = 1, _promotion = ePromotion.Lower };
		unit.SetValues(type, status, data.Role_Idx, data.Element);
		unit.InitForBattle();
		unit.SetupDefaultTeam(type);
		if (type == eUnitType.hero)
			unit.CreatePlayerSkillManagerAndStat(status._heroInfoData);
		else
			unit.CreateMonsterSkillManagerAndStat();
		unit.Setup();
		return unit;
	}

	// The orc's normal attack as its attack state hands it on: the animation's last-hit event, the operation from its
	// skill with the effect values added, then the hit. Both are monsters (away team), so the target joins the home team.
	static void Hit(Unit attacker, Unit target)
	{
		target.ChangeTeam(eTeamType.home, Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.None);
		attacker.OnLastAttack();
		var attackOP = new AttackOperation(attacker, target._UnitTeamType, eAtkType.normal, eSkillSlot.slot01);
		attackOP.SetupAttackOperation();
		Assert.True(attacker.OnAttack(attackOP, target));
	}

	[Theory]
	// (attack 80 + skill 20) against defence 50 less penetration 10 at level 10, constant 5: 100 - 100*40/(10*5+50) = 60;
	// resistance 50 then takes 50/(50 + 5*10) of that.
	[InlineData(50, 30)]
	public void Damage_DefenceAndResistanceCutTheAttackByTheBalanceConstants(float resist, int damage)
	{
		LoadTables(Monster(Orc, pAtk: 80, pen: 10), Monster(Ogre, pDef: 50, resist: resist));
		Unit ogre = Spawn(eUnitType.mob, Ogre, 1);

		Hit(Spawn(eUnitType.mob, Orc, 10), ogre);

		Assert.Equal(1000 - damage, ogre._HPCurrent);
	}

	[Fact]
	public void Damage_ACriticalHitAddsItsRateOfTheDamage()
	{
		// A sure critical (chance 100) at rate 50 on 60 damage.
		LoadTables(Monster(Orc, pAtk: 80, pen: 10, critChance: 100, critRate: 50), Monster(Ogre, pDef: 50));
		Unit ogre = Spawn(eUnitType.mob, Ogre, 1);

		Hit(Spawn(eUnitType.mob, Orc, 10), ogre);

		Assert.Equal(1000 - 90, ogre._HPCurrent);
	}

	[Fact]
	public void Damage_TwoShieldsAbsorbTheirSharesOfTheHitOnce()
	{
		// Two shields on the ogre, each taking 25 % of a physical hit: of 60, 15 + 15 are absorbed and 30 lands.
		TableTests.WriteTable("Buff_Base", new Model.Buff_BaseList { DataList = new List<Model.Buff_Base> {
			new Model.Buff_Base { Buff_Idx = 11, Buff_Type = "buff", Buff_Target_Idx = (int)eTarget.me, Action_Type_Idx = (int)eActionType.p_absorption, Buff_Val = 25, Buff_Val_Calculating_Type_Idx = (int)eMathType.per, Buff_DurationTime = 1 },
			new Model.Buff_Base { Buff_Idx = 12, Buff_Type = "buff", Buff_Target_Idx = (int)eTarget.me, Action_Type_Idx = (int)eActionType.p_absorption, Buff_Val = 25, Buff_Val_Calculating_Type_Idx = (int)eMathType.per, Buff_DurationTime = 1 } } });
		LoadTables(Monster(Orc, pAtk: 80, pen: 10), Monster(Ogre, pDef: 50));
		Unit ogre = Spawn(eUnitType.mob, Ogre, 1);
		ogre.AddBuffMySelf(11);
		ogre.AddBuffMySelf(12);

		Hit(Spawn(eUnitType.mob, Orc, 10), ogre);

		Assert.Equal(1000 - 30, ogre._HPCurrent);
	}

	[Fact]
	public void Skill_TheHitLandsTheSkillsDebuffOnTheTarget()
	{
		LoadTables(Monster(Orc, pAtk: 80), Monster(Ogre, pDef: 50));
		Unit ogre = Spawn(eUnitType.mob, Ogre, 1);

		Hit(Spawn(eUnitType.mob, Orc, 1), ogre);

		Assert.True(ogre.IsHaveBuff(PDefDownDebuff));
		Assert.Equal(30, ogre._stat.GetTotalStatValue(eProperty.P_Def));
	}

	[Fact]
	public void Skill_ThePassiveThatRaisesASkillRaisesItsShownValueWhenAsked()
	{
		// The hero's skill 5101 hits for 100; its always-on passive 5001 raises that skill's value by 50 %.
		TableTests.WriteTable("Hero_A_Skill_Base", new Model.Hero_A_Skill_BaseList { DataList = new List<Model.Hero_A_Skill_Base> { new Model.Hero_A_Skill_Base
			{ Hero_ASkill_Idx = 5101, Hero_Idx = (int)Hero, A_Skill_Type_Idx_1 = (int)eSkillEffectiveType.p_atk, A_Skill_Val_1 = 100 } } });
		TableTests.WriteTable("Hero_P_Skill_Base", new Model.Hero_P_Skill_BaseList { DataList = new List<Model.Hero_P_Skill_Base> { new Model.Hero_P_Skill_Base
			{ Hero_PSkill_Idx = 5001, Hero_Idx = (int)Hero, P_Skill_Active_Type_Idx = (int)DataForm.ePassiveSkillRunTerm.always, P_Skill_Type_Idx_1 = (int)eActionType.skill_idx,
			  P_Skill_Idx_1 = 5101, P_Skill_Eff_Idx_1 = (int)ePassiveSkillEffType.skill_value, P_Skill_Val_1 = 50, P_Skill_Val_Type_Idx_1 = (int)eMathType.per } } });
		LoadTables();
		// The skill screens are outside a battle (no battle mode, so no leader skill).
		UnityEngine.Object.DestroyImmediate(SingletonScene<BattleManager>.Instance.gameObject);
		var hero = new QueryForm.HeroInfoData { _heroInfo = new SubMemberHeroInfo { hero_seq = (int)Hero, hero_star = 1 } };
		DataForm.ActiveSkill skill = GameData.GetTable<DataTable.ActiveSkill>().GetData(Hero, 5101);

		Assert.Equal(100, BLUtils.CreateActiveSkill(hero, skill, 1, false, false)._EffectiveList[0]._TotalValue);
		Assert.Equal(150, BLUtils.CreateActiveSkill(hero, skill, 1, false, true)._EffectiveList[0]._TotalValue);
	}

	[Fact]
	public void Buff_RaisesTheStatWhileItLastsAndIsGoneAfter()
	{
		LoadTables(Monster(Orc, pAtk: 80));
		Unit orc = Spawn(eUnitType.mob, Orc, 1);

		orc.AddBuffMySelf(PAtkUpBuff);
		FrameLoop.Run(15);	// half of its second
		Assert.Equal(120, orc._stat.GetTotalStatValue(eProperty.P_Atk));

		FrameLoop.Run(20);
		Assert.False(orc.IsHaveBuff(PAtkUpBuff));
		Assert.Equal(80, orc._stat.GetTotalStatValue(eProperty.P_Atk));
	}

	[Fact]
	public void Buff_AnUnlimitedStackBuffAddsItsOwnValueEachTimeItLandsAgain()
	{
		// A +20 attack buff with no stack limit (-1): landing twice gives 80 + 20 + 20.
		TableTests.WriteTable("Buff_Base", new Model.Buff_BaseList { DataList = new List<Model.Buff_Base> {
			new Model.Buff_Base { Buff_Idx = PAtkUpBuff, Buff_Type = "buff", Buff_Target_Idx = (int)eTarget.me, Action_Type_Idx = (int)eActionType.p_atk, Buff_Val = 20, Buff_Val_Calculating_Type_Idx = (int)eMathType.plus, Buff_DurationTime = 1, Buff_Stack = -1 } } });
		LoadTables(Monster(Orc, pAtk: 80));
		Unit orc = Spawn(eUnitType.mob, Orc, 1);

		orc.AddBuffMySelf(PAtkUpBuff);
		orc.AddBuffMySelf(PAtkUpBuff);
		FrameLoop.Run(15);

		Assert.Equal(120, orc._stat.GetTotalStatValue(eProperty.P_Atk));
	}

	[Fact]
	public void Buff_ATickingDebuffFromTheHitLastsTheExtraTenthSoItsLastTickLands()
	{
		// The orc's hit lands its debuff: 1 % of the ogre's 1000 HP as true damage every half second for 1 s, two ticks of
		// 10. A tick waits for more than its half second, so the second lands just past 1 s, within the tenth of a second
		// that a ticking buff lasts longer.
		TableTests.WriteTable("Buff_Base", new Model.Buff_BaseList { DataList = new List<Model.Buff_Base> {
			new Model.Buff_Base { Buff_Idx = PDefDownDebuff, Buff_Type = "debuff", Buff_Target_Idx = (int)eTarget.enemy, Action_Type_Idx = (int)eActionType.true_damage,
				Buff_Passive_Type_Ref_Idx = (int)ePassiveTypeRef.dot_health, Buff_Val = 1, Buff_Val_Calculating_Type_Idx = (int)eMathType.per, Buff_DurationTime = 1, Buff_Tick = 0.5f } } });
		LoadTables(Monster(Orc, pAtk: 80), Monster(Ogre, pDef: 50));
		Unit ogre = Spawn(eUnitType.mob, Ogre, 1);
		Hit(Spawn(eUnitType.mob, Orc, 1), ogre);
		int afterHit = ogre._HPCurrent;

		FrameLoop.Run(60);

		Assert.False(ogre.IsHaveBuff(PDefDownDebuff));
		Assert.Equal(afterHit - 20, ogre._HPCurrent);
	}

	[Fact]
	public void Stats_AHerosStatsComeFromItsLevelStarGradeAndPromotion()
	{
		LoadTables();
		// Level 10, star grade 1: Con 2*1.5*10 = 30, Str 1*2*10 = 20; HP 30*10+100 = 400 and attack 20*3/2 = 30,
		// then the promotion's rates 1.5 and 1.2.
		Unit hero = Spawn(eUnitType.hero, Hero, 10);

		Assert.Equal(600, hero._HPMax);
		Assert.Equal(36, hero._stat.GetTotalStatValue(eProperty.P_Atk), 3);
	}

	[Fact]
	public void Stats_AMonsterGrowsByItsLevelUpRowsPastLevelOne()
	{
		var row = Monster(Orc, hp: 1000, pAtk: 80);
		row.MaxHp_Up = 10;
		row.P_Atk_Up = 2;
		LoadTables(row);

		Unit orc = Spawn(eUnitType.mob, Orc, 5);

		Assert.Equal(1040, orc._HPMax);
		Assert.Equal(88, orc._stat.GetTotalStatValue(eProperty.P_Atk));
	}

	[Fact]
	public void States_ABossPhaseChangeRemovesTheSkillStatesAlone()
	{
		LoadTables(Monster(Orc));
		Unit orc = Spawn(eUnitType.mob, Orc, 1);

		orc._StateManager.RemoveSkillStates();

		Assert.NotNull(orc.FindState(eUnitStateType.dead));
		Assert.NotNull(orc.FindState(eUnitStateType.stun));
	}

	[Fact]
	public void States_EachHitOfAThreeHitComboChangesToARegisteredState()
	{
		// Two normal attacks with a follow-up make three hits.
		TableTests.WriteTable("Monster_A_Skill_Base", new Model.Monster_A_Skill_BaseList { DataList = new List<Model.Monster_A_Skill_Base> {
			new Model.Monster_A_Skill_Base { Monster_A_Skill_Idx = 1, Monster_Idx = (int)Orc, Atk_Type_Idx = (int)eAtkType.normal, Monster_A_Skill_Next_Idx = 2 },
			new Model.Monster_A_Skill_Base { Monster_A_Skill_Idx = 2, Monster_Idx = (int)Orc, Atk_Type_Idx = (int)eAtkType.normal, Monster_A_Skill_Next_Idx = 3 } } });
		LoadTables(Monster(Orc));
		Unit orc = Spawn(eUnitType.mob, Orc, 1);

		for (var hit = eUnitStateType.attack_normal; hit < eUnitStateType.attack_normal_chain2; hit++)
			Assert.NotNull(orc.FindState(orc.FindState(hit).GetNextNormalAttack()));
	}

	[Fact]
	public void Animation_AttacksAndSkillsAreAttackAnimationsAndRunningIsNot()
	{
		Assert.True(AnimationControl.IsAttackAni(eUnitAnimation.attack01));
		Assert.True(AnimationControl.IsAttackAni(eUnitAnimation.skill01));
		Assert.False(AnimationControl.IsAttackAni(eUnitAnimation.run));
	}
}
