using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Network;
using QueryForm;
using Xunit;

// The hero jobs (summon, level-up, promotion, stars, skills, equipment, jewels, skins, recall, hero book, crests):
// the request each screen makes, the server stand-in's reply, and what the game keeps of it.
public class HeroTests : ServerTestBase
{
	const long HeroNo = 7001;
	const int HeroSeq = 101;
	readonly HeroInfoData _hero;

	public HeroTests()
	{
		QueryData.ResetAllQueryData();
		// The hero list and member info as the login's HeroInfos reply left them.
		_hero = new HeroInfoData { _heroInfo = new SubMemberHeroInfo { hero_no = HeroNo, hero_seq = HeroSeq, hero_star = 3, hero_level = 10, hero_grade = 1 } };
		_hero._heroSkillList.Add(new PacketModel.HeroSkill { hero_no = HeroNo, skill_index = 5001, skill_level = 1, skill_type = "P", skill_slot = 1 });
		QueryData._HeroInfo._HeroInfoDataList.Add(_hero);
		QueryData._HeroInfo._MemberInfo = new PacketModel.MemberInfo { nickname = "tester", level = 20, gold = 5000, gem = 100 };
	}

	public override void Dispose()
	{
		QueryData.ResetAllQueryData();
		GameData._Instance.ClearAllTable();
		base.Dispose();
	}

	// A MemberInfo row (server_idx .. now_time) of the tester with these gold, gem and skill points.
	static string[] Member(long gold, int gem, int srPoint = 0)
	{
		return new[] { "1", "pid", "1", "1", "0", "0", "0", "0", "tester", "0", "20", "0", gold.ToString(), gem.ToString(), "0", srPoint.ToString(), "0", "0", "0", "0", "0", "0", "0", "0" };
	}

	// A MemberHeroInfo row (hero_no, hero_seq, hero_star, hero_level, hero_exp, hero_grade, hero_soul_water).
	static string[] Hero(int star, int level, int grade)
	{
		return new[] { HeroNo.ToString(), HeroSeq.ToString(), star.ToString(), level.ToString(), "0", grade.ToString(), "0" };
	}

	// Hands rows to the game as its table file (ZeroFormatter bytes under the encrypted name) and loads the table.
	static void LoadTable<TList>(string table, string file, TList rows)
	{
		TableTests.WriteTable(file, rows);
		GameData._Instance.LoadTable(table);
	}

	// The item tables the reply's items and equipment are looked up in: one soul stone and one weapon-skin shard.
	static void LoadItemTables()
	{
		GameData._Instance.ClearAllTable();
		foreach (string table in new[] { "ItemAccGearBase", "CrestBase", "Jewel_Base_Table" })
		{
			// No table file: the table stays empty (the loader has nothing to read).
			try { GameData._Instance.LoadTable(table); } catch (NullReferenceException) { }
		}
		LoadTable("ItemEtcMaterial", "Item_Etc_Material_Table", new Model.Item_Etc_Material_TableList { DataList = new List<Model.Item_Etc_Material_Table>
		{
			new Model.Item_Etc_Material_Table { Item_Idx = 300101, Item_Type_Idx = (int)eItem_Type_Idx.Soul },
			new Model.Item_Etc_Material_Table { Item_Idx = 240801, Item_Type_Idx = (int)eItem_Type_Idx.Weapon_Skin_Shard },
		} });
		// The hero's soul stones before the job.
		QueryData._HeroInfo.UpdateItem(300101, 50);
	}

	// Sends the request through send(done) and runs frames until its callback has run; gives the params the game sent.
	System.Text.Json.Nodes.JsonNode Call(string function, Func<System.Text.Json.Nodes.JsonObject> reply, Action<Action<string>> send)
	{
		System.Text.Json.Nodes.JsonNode sent = null;
		_server.Functions[function] = request => { sent = request.Json; return reply(); };
		bool done = false;
		var errors = new List<string>();
		UnityEngine.Application.LogCallback log = (text, trace, type) => { if (type == UnityEngine.LogType.Exception) errors.Add(text + trace); };
		UnityEngine.Application.logMessageReceived += log;
		try { send(result => done = true); Pump(() => done || errors.Count > 0); }
		finally { UnityEngine.Application.logMessageReceived -= log; }
		Assert.True(errors.Count == 0, string.Join("\n", errors));
		return sent;
	}

	[Fact]
	public void LevelUpSendsTheRunTypeAndMapsTheHerosNewLevel()
	{
		// UIPopHeroLevelUp.BtnLevelUp: eRunType.once (1) for the hero on screen.
		var sent = Call("HeroPosionExpLevelUp", () => GameServer.Server.Rows("MemberHeroInfo", Hero(3, 11, 1)),
			done => ServerControl._RealServer.HeroPosionExpLevelUp(_hero._heroInfo.hero_no, 1, done));

		Assert.Equal(7001, (long)sent["hero_no"]);
		Assert.Equal(1, (long)sent["level_up_type"]);
		Assert.Equal(11, QueryData._HeroInfo.FindHero(HeroNo)._heroInfo.hero_level);
	}

	[Fact]
	public void PromotionMapsTheHerosGrade()
	{
		// UIHeroUpgraderPromotion: the hero on screen.
		var sent = Call("HeroBaseUpgrade", () => GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100)), "MemberHeroInfo", Hero(3, 10, 2)),
			done => ServerControl._RealServer.HeroBaseUpgrade(_hero._heroInfo.hero_no, done));

		Assert.Equal("7001", sent["hero_no"].ToString());
		Assert.Equal(2, _hero._heroInfo.hero_grade);
	}

	[Fact]
	public void StarUpgradeMapsTheHerosStarAndItsSkills()
	{
		// UIPopHeroGradeManager: a star grade up also raises the hero's skills.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100)), "MemberHeroInfo", Hero(4, 10, 1));
		GameServer.Server.AddRows(reply, "HeroSkill", new[] { HeroNo.ToString(), "5001", "2", "P", "1" });
		var sent = Call("HeroStarUpgrade", () => reply, done => ServerControl._RealServer.HeroStarUpgrade(_hero._heroInfo.hero_no, done));

		Assert.Equal("7001", sent["hero_no"].ToString());
		Assert.Equal(4, _hero._heroInfo.hero_star);
		Assert.Equal(2, _hero._heroSkillList.Single().skill_level);
	}

	[Fact]
	public void SkillLevelUpMapsTheSkillsLevelAndTheSkillPointsLeft()
	{
		// UISkillListObject: the skill's hero and index, and the levels chosen on the confirm popup.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100, 7)), "HeroSkill", new[] { HeroNo.ToString(), "5001", "4", "P", "1" });
		var sent = Call("HeroSkillLevelUpMulti", () => reply, done => ServerControl._RealServer.HeroSkillLevelUpMulti(HeroNo, 5001, 3, done));

		Assert.Equal(5001, (long)sent["skill_idx"]);
		Assert.Equal(3, (long)sent["add_level"]);
		Assert.Equal(4, _hero._heroSkillList.Single().skill_level);
		Assert.Equal(7, QueryData._HeroInfo._MemberInfo.sr_point);
	}

	[Fact]
	public void JewelEquipPutsTheJewelInTheHerosSlot()
	{
		// Jewel_ContentPage: hero, equipment part, slot and the jewel chosen.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100)), "HeroEquipJewelList", new[] { HeroNo.ToString(), "1", "2", "610001" });
		var sent = Call("HeroEquipJewelEquip", () => reply, done => ServerControl._RealServer.HeroJewelEquip(HeroNo, 1, 2, 610001, done));

		Assert.Equal(2, (long)sent["slot_no"]);
		Assert.Equal(610001, (long)sent["jewel_idx"]);
		PacketModel.HeroEquipJewelList jewel = _hero._heroJewelList.Single();
		Assert.Equal(610001, jewel.jewel_idx);
		Assert.Equal(2, jewel.slot_no);
	}

	[Fact]
	public void WeaponSkinEquipMakesTheSkinTheHerosActiveOne()
	{
		// The hero owns skins 801 (in use) and 802, as the login's HeroInfos reply left them.
		foreach (var skin in new[] { new PacketModel.HeroWeaponSkinList { hero_no = HeroNo, skin_idx = 801, skin_level = 1, skin_use = 1 }, new PacketModel.HeroWeaponSkinList { hero_no = HeroNo, skin_idx = 802, skin_level = 3 } })
			QueryData._HeroInfo._heroWeaponSkinList.Add(skin.skin_idx, skin);
		_hero._weaponSkinList = QueryData._HeroInfo.GetWeaponSkinList(HeroNo);
		_hero.SetUseWeaponSkin();
		// Skin_ContentPage: the reply lists the hero's skins with the one now in use.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100)), "HeroWeaponSkinList",
			new[] { HeroNo.ToString(), "801", "1", "0" }, new[] { HeroNo.ToString(), "802", "3", "1" });
		var sent = Call("HeroWeaponSkinEquip", () => reply, done => ServerControl._RealServer.HeroWeaponSkinEquip(HeroNo, 802, done));

		Assert.Equal(802, (long)sent["skin_idx"]);
		Assert.Equal(802, _hero.GetUseWeaponSkinIndex());
	}

	[Fact]
	public void WeaponSkinSummonAddsTheOneSkinToTheHerosList()
	{
		// Skin_ContentPage.OnClickSummon: the reply holds the one skin summoned.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100)), "HeroWeaponSkinList", new[] { HeroNo.ToString(), "803", "1", "0" });
		Call("HeroWeaponSkinSummon", () => reply, done => ServerControl._RealServer.HeroWeaponSkinSummon(HeroNo, 803, done));

		Assert.Equal(803, _hero._weaponSkinList.Single().skin_idx);
	}

	[Fact]
	public void SlateSaveSendsTheSlotCrestPairsAndMapsThePagesCrests()
	{
		QueryData._CrestInfo._runePages.Add(new PacketModel.RunePage { rune_page_idx = 1, title = "page" });
		// SlateArrangeMent.SaveSlate: "slot-crest" pairs of the slates changed on the active page.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100)), "RuneMastery",
			new[] { "1", "3", "12", "1", "1" }, new[] { "1", "7", "40", "1", "1" });
		var sent = Call("RuneSave", () => reply, done => ServerControl._RealServer.RuneSave(1, "3-12,7-40", done));

		Assert.Equal("3-12,7-40", sent["rune_item_split"].ToString());
		Assert.Equal(new[] { 12, 40 }, QueryData._CrestInfo._runeMasterys[1].Select(o => o.rune_idx));
	}

	[Fact]
	public void SummonAddsTheNewHeroWithItsGearAndSkillsAndSpendsItsSoulStones()
	{
		LoadItemTables();
		// UIPopHeroList: the Unit_Idx of the hero clicked; the reply holds the new hero, its gear, skills and the stones left.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100)), "MemberHeroInfo", new[] { "7002", "102", "1", "1", "0", "1", "0" });
		GameServer.Server.AddRows(reply, "HeroEquipment", new[] { "7002", "200201", "1", "1", "0" });
		GameServer.Server.AddRows(reply, "HeroSkill", new[] { "7002", "5101", "1", "P", "1" });
		GameServer.Server.AddRows(reply, "ItemInfo", new[] { "300101", "20" });
		var sent = Call("HeroSummon", () => reply, done => ServerControl._RealServer.HeroSummon(102, done));

		Assert.Equal(102, (long)sent["hero_idx"]);
		HeroInfoData hero = QueryData._HeroInfo.GetHeroInfoData((eUnitName)102);
		Assert.Equal(7002, hero._heroInfo.hero_no);
		Assert.Equal(200201, hero._heroEquipList.Single().item_index);
		Assert.Equal(5101, hero._heroSkillList.Single().skill_index);
		Assert.Equal(20, QueryData._HeroInfo.GetItemData(300101).item_count);
	}

	[Fact]
	public void SoulStoneExchangeMapsTheStonesLeftAndGained()
	{
		LoadItemTables();
		// UIPopHeroGradeManager: the hero's soul stone and the count chosen.
		var reply = GameServer.Server.Rows("ItemInfo", new[] { "300101", "40" }, new[] { "240801", "10" });
		var sent = Call("HeroSoulStoneChange", () => reply, done => ServerControl._RealServer.HeroSoulStoneChange(300101, 10, done));

		Assert.Equal(300101, (long)sent["soul_stone_idx"]);
		Assert.Equal(10, (long)sent["change_count"]);
		Assert.Equal(40, QueryData._HeroInfo.GetItemData(300101).item_count);
		Assert.Equal(10, QueryData._HeroInfo.GetItemData(240801)._itemHeader._HaveCount);
	}

	[Fact]
	public void SkillPointBuyMapsThePointsAndTheDaysBuyCount()
	{
		// UIPopSkillPointBuy: charge type 3; the reply holds the member's points and the VIP buy counts.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100, 20)), "VipInfo", new[] { "0", "0", "0", "1" });
		var sent = Call("MemberSkillPointBuy", () => reply, done => ServerControl._RealServer.SkillPointBuy(done));

		Assert.Equal(3, (long)sent["charge_type"]);
		Assert.Equal(20, QueryData._HeroInfo._MemberInfo.sr_point);
		Assert.Equal(1, QueryData._HeroInfo.GetVipContentSpendCount(eVIPContent.skilPoint));
	}

	[Fact]
	public void SkillScreensPointBuyShowsTheNextBuysCostAndRedrawsTheScreenAfterTheReply()
	{
		GameData._Instance.ClearAllTable();
		TableTests.WriteTable("Hero_P_Skill_Base", new Model.Hero_P_Skill_BaseList { DataList = new List<Model.Hero_P_Skill_Base> { new Model.Hero_P_Skill_Base { Hero_PSkill_Idx = 5001, Hero_Idx = HeroSeq, Skill_Slot_Num = 1 } } });
		TableTests.WriteTable("Hero_SkillUp_Cost", new Model.Hero_SkillUp_CostList { DataList = new List<Model.Hero_SkillUp_Cost> { new Model.Hero_SkillUp_Cost { Current_Skill_Level = 1, P_Skill_LevelUp_Gold_1 = 3000 } } });
		TableTests.WriteTable("Vip_Table", new Model.Vip_TableList { DataList = new List<Model.Vip_Table> { new Model.Vip_Table { Vip_Level = 0, Daily_SkillPoint_Buy_Number = 5 } } });
		// The hero's stat rows, which the page's war point reads.
		TableTests.WriteTable("Hero_Base_Stats", new Model.Hero_Base_StatsList { DataList = new List<Model.Hero_Base_Stats> { new Model.Hero_Base_Stats { Hero_Idx = HeroSeq, Hero_Tier = 1 } } });
		TableTests.WriteTable("Hero_StarGrade_Base", new Model.Hero_StarGrade_BaseList { DataList = new List<Model.Hero_StarGrade_Base> { new Model.Hero_StarGrade_Base { Idx = 1, Tier_Idx = 1, Star = 3 } } });
		TableTests.WriteTable("Hero_Grade_Promotion", new Model.Hero_Grade_PromotionList { DataList = new List<Model.Hero_Grade_Promotion> { new Model.Hero_Grade_Promotion { Hero_Grade_Idx = 1, Hero_Garde_Text = "1" } } });
		TableTests.WriteTable("Hero_Stats_Formula", new Model.Hero_Stats_FormulaList { DataList = new List<Model.Hero_Stats_Formula> { new Model.Hero_Stats_Formula { Hero_Idx = HeroSeq, Stats_Idx = (int)eProperty.MaxHp, Stat_Idx = (int)eMainStat.Con, Multi = 10, Percent = 1 } } });
		TableTests.WriteTable("Pvp_TeamMatch_Abilityup", new Model.Pvp_TeamMatch_AbilityupList { DataList = new List<Model.Pvp_TeamMatch_Abilityup> {
			new Model.Pvp_TeamMatch_Abilityup { Ability_Level = 0, Ability_TypeIdx = (int)DataForm.PvpTeamMatchAbilityup.AbilityType.Attack },
			new Model.Pvp_TeamMatch_Abilityup { Ability_Level = 0, Ability_TypeIdx = (int)DataForm.PvpTeamMatchAbilityup.AbilityType.Defence } } });
		// A quest row of the tab the money spent is counted on (Daily, where a clear type the table lacks goes).
		TableTests.WriteTable("Quest_Base", new Model.Quest_BaseList { DataList = new List<Model.Quest_Base> { new Model.Quest_Base { Quest_Idx = 1, Quest_Tab_Idx = (int)eQuestTabType.Daily } } });
		// The second buy of the day (one done) costs 1,200 gems for 10 points.
		TableTests.WriteTable("Cumulative_SellItem_Price", new Model.Cumulative_SellItem_PriceList { DataList = new List<Model.Cumulative_SellItem_Price>
			{ new Model.Cumulative_SellItem_Price { Cumulative_SellItem_Idx = (int)eVIPContent.skilPoint, Buy_Count = 1, Buy_Item_Value = 1200, Sell_Item_Value = 10 } } });
		// The tables the screen reads; with no table file a table stays empty (the loader has nothing to read).
		foreach (string table in GameData.GetTableName())
			try { GameData._Instance.LoadTable(table); } catch (NullReferenceException) { }
		QueryData._HeroInfo.UpdateVipContentInfo(GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 2000)), "VipInfo", new[] { "0", "0", "0", "1" }).ToJsonString());
		// The hero info screen's skill page on its passive tab, with the skill slot and the two tab badges its prefab holds.
		UIPopHeroSkillInfo page = Screen<UIPopHeroSkillInfo>();
		page._notiList = new List<UnityEngine.GameObject> { new UnityEngine.GameObject("activeNoti"), new UnityEngine.GameObject("passiveNoti") };
		UIDataModel.UISkillListObject slot = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<UnityEngine.GameObject>("UI/skillSlot"))).GetComponent<UIDataModel.UISkillListObject>();
		page._passiveList = new List<UIDataModel.UISkillListObject> { slot };
		page.Init(eHeroInfoContentPage.HeroSkill);
		page.Setup(_hero, eItem_Parts_Idx.non);
		page.SetUI();
		page.TabCbPassiveSkill(true);
		Assert.True(slot._btnToogle._isON);

		page.Btn_ClickSkillPointBuy(null);
		UIPopSkillPointBuy pop = UnityEngine.Object.FindObjectOfType<UIPopSkillPointBuy>();
		Assert.Equal("1,200", pop._skillPointCost.text);
		// The reply's member info: 800 gems left, and less gold than the skill's next level costs.
		_server.Functions["MemberSkillPointBuy"] = request => GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(2000, 800)), "VipInfo", new[] { "0", "0", "0", "2" });
		pop.Click_Ok();
		Pump(() => QueryData._HeroInfo.GetVipContentSpendCount(eVIPContent.skilPoint) == 2);

		Assert.Equal(3, (long)Sent("MemberSkillPointBuy")["charge_type"]);
		Assert.False(slot._btnToogle._isON);
	}

	[Fact]
	public void SkillPagesActiveTabBuildsWithFewerListedActiveSkillsThanItsSlots()
	{
		// The skill page's active tab with the three skill slots its prefab holds, for a hero none of whose active
		// skills has an ActiveSkill row (so none is listed).
		UIPopHeroSkillInfo page = Screen<UIPopHeroSkillInfo>();
		page._activeList = Enumerable.Range(0, 3).Select(i => ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<UnityEngine.GameObject>("UI/skillSlot"))).GetComponent<UIDataModel.UISkillListObject>()).ToList();

		page.CreateGrid(UIPopHeroSkillInfo.HeroSkillType.Active);

		Assert.True(page._activeContent.activeSelf);
		Assert.All(page._activeList, slot => Assert.Null(slot.GetSkillData()));
	}

	[Fact]
	public void EquipUpgradeRaisesTheHerosGearInItsPart()
	{
		LoadItemTables();
		_hero._heroEquipList.Add(Gear(5, 0));
		// EquipUpgrade_ContentPage: the part and the level it goes up to, not the last grade-up.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100)), "HeroEquipment", new[] { HeroNo.ToString(), "200101", "1", "8", "0" });
		var sent = Call("EquipLevelUpMulti", () => reply, done => ServerControl._RealServer.EquipItemUpgradeMulti(HeroNo, 1, 8, false, done));

		Assert.Equal(1, (long)sent["item_parts_index"]);
		Assert.Equal(8, (long)sent["upgrade_level"]);
		Assert.Equal(0, (long)sent["is_last_grade"]);
		Assert.Equal(8, _hero._heroEquipList.Single().reinforce_level);
	}

	[Fact]
	public void EquipSmeltRaisesTheGearsSmeltStep()
	{
		LoadItemTables();
		_hero._heroEquipList.Add(Gear(5, 0));
		// EquipSmeltRefinement: the step it goes up to and the part.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100)), "HeroEquipment", new[] { HeroNo.ToString(), "200101", "1", "5", "2" });
		var sent = Call("HeroEquipSmelt", () => reply, done => ServerControl._RealServer.HeroEquipAwken(HeroNo, 2, 1, done));

		Assert.Equal(2, (long)sent["upgrade_level"]);
		Assert.Equal(2, QueryData._HeroInfo.FindHeroGearAwakenInfo(HeroNo, (eItem_Parts_Idx)1));
	}

	[Fact]
	public void EquipSmeltAtTheMaxStepShowsTheMaxNoticeAndAsksForNoStep()
	{
		GameData._Instance.ClearAllTable();
		// The hero's stat rows, which the page's war point reads.
		TableTests.WriteTable("Hero_Base_Stats", new Model.Hero_Base_StatsList { DataList = new List<Model.Hero_Base_Stats> { new Model.Hero_Base_Stats { Hero_Idx = HeroSeq, Hero_Tier = 1 } } });
		TableTests.WriteTable("Hero_StarGrade_Base", new Model.Hero_StarGrade_BaseList { DataList = new List<Model.Hero_StarGrade_Base> { new Model.Hero_StarGrade_Base { Idx = 1, Tier_Idx = 1, Star = 3 } } });
		TableTests.WriteTable("Hero_Stats_Formula", new Model.Hero_Stats_FormulaList { DataList = new List<Model.Hero_Stats_Formula> { new Model.Hero_Stats_Formula { Hero_Idx = HeroSeq, Stats_Idx = (int)eProperty.MaxHp, Stat_Idx = (int)eMainStat.Con, Multi = 10, Percent = 1 } } });
		TableTests.WriteTable("Pvp_TeamMatch_Abilityup", new Model.Pvp_TeamMatch_AbilityupList { DataList = new List<Model.Pvp_TeamMatch_Abilityup> {
			new Model.Pvp_TeamMatch_Abilityup { Ability_Level = 0, Ability_TypeIdx = (int)DataForm.PvpTeamMatchAbilityup.AbilityType.Attack },
			new Model.Pvp_TeamMatch_Abilityup { Ability_Level = 0, Ability_TypeIdx = (int)DataForm.PvpTeamMatchAbilityup.AbilityType.Defence } } });
		TableTests.WriteTable("Hero_Grade_Promotion", new Model.Hero_Grade_PromotionList { DataList = new List<Model.Hero_Grade_Promotion> { new Model.Hero_Grade_Promotion { Hero_Grade_Idx = 1, Hero_Garde_Text = "1", Hero_Grade_Color = "FFFFFF" } } });
		TableTests.WriteTable("Balance_Table", new Model.Balance_TableList { DataList = new List<Model.Balance_Table> { new Model.Balance_Table { ValueKey = "Max_Awaken_Step", Value = 3 } } });
		// The weapon's steps 0 to 3; step 0 costs only gold, which the player has.
		TableTests.WriteTable("Equip_Awaken_Table", new Model.Equip_Awaken_TableList { DataList = Enumerable.Range(0, 4)
			.Select(step => new Model.Equip_Awaken_Table { Awaken_Index = step + 1, Item_Parts_Idx = 1, Awaken_Step = step, Cost_Gold = step == 3 ? 0 : 300 }).ToList() });
		TableTests.WriteTable("Item_Gear_Base_Table", new Model.Item_Gear_Base_TableList { DataList = new List<Model.Item_Gear_Base_Table>
			{ new Model.Item_Gear_Base_Table { Item_Idx = 200101, Hero_Idx = HeroSeq, Item_Type_Idx = 200, Item_Parts_Idx = 1, Item_Grade_Idx = 1, Item_Icon_Name = "g1" } } });
		TableTests.WriteTable("Item_Gear_LevelUp_Stats", new Model.Item_Gear_LevelUp_StatsList { DataList = new List<Model.Item_Gear_LevelUp_Stats> { new Model.Item_Gear_LevelUp_Stats { Item_Idx = 200101, P_Def = 1 } } });
		foreach (string table in GameData.GetTableName())
			try { GameData._Instance.LoadTable(table); } catch (NullReferenceException) { }
		// The weapon at step 3, with the item header the login's HeroEquipment reply gives it.
		PacketModel.SubHeroEquipment weapon = Gear(5, 3);
		weapon._itemHeader = DataForm.ItemHeader.GetItemHeader(200101);
		_hero._heroEquipList.Add(weapon);
		EquipSmeltRefinement page = Screen<EquipSmeltRefinement>();
		// The two stat rows before and after, which its prefab holds.
		Func<UIStatProperty> row = () => new UnityEngine.GameObject("stat").AddComponent<UIStatProperty>();
		page._beforePreoperty = new List<UIStatProperty> { row(), row() };
		page._afterPreoperty = new List<UIStatProperty> { row(), row() };
		page.Init(eHeroInfoContentPage.SmeltRefinement);
		page.Setup(_hero, (eItem_Parts_Idx)1);
		page.SetUI();

		// EquipSmeltRefinement at the max step (3): the upgrade button asks for no step 4.
		page.Click_Refinement();
		Pump(() => _server.Log.Any(line => line.StartsWith("POST HeroEquipSmelt ")) || UnityEngine.Object.FindObjectOfType<UIPopupControl>() != null);

		Assert.DoesNotContain(_server.Log, line => line.StartsWith("POST HeroEquipSmelt "));
		Assert.Equal(DataString.GetUIString("aweken_max_level_message"), UnityEngine.Object.FindObjectOfType<UIPopupControl>()._Label_Context.text);
	}

	[Fact]
	public void RecallResetsTheHeroAndQueuesTheRefunds()
	{
		LoadItemTables();
		_hero._heroEquipList.Add(Gear(5, 0));
		// UIPopHeroCollection: recall type 1 pays with gold; the hero comes back at level 1 with its gear and skills reset.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100)), "MemberHeroInfo", Hero(3, 1, 1));
		GameServer.Server.AddRows(reply, "HeroEquipment", new[] { HeroNo.ToString(), "200101", "1", "1", "0" });
		GameServer.Server.AddRows(reply, "HeroSkill", new[] { HeroNo.ToString(), "5001", "1", "P", "1" });
		GameServer.Server.AddRows(reply, "DropItem", new[] { "1", "300101", "30", "1" });
		var sent = Call("HeroItemRecall", () => reply, done => ServerControl._RealServer.HeroItemRecall(HeroNo, 1, done));

		Assert.Equal(1, (long)sent["recall_type"]);
		Assert.Equal(1, _hero._heroInfo.hero_level);
		Assert.Equal(1, _hero._heroEquipList.Single().reinforce_level);
		Assert.Equal(300101, QueryData._StageInfo._stageDropItemList.Single().item_index);
	}

	[Fact]
	public void HeroBookBuffSaveAddsTheBuffToTheHeroes()
	{
		GameData._Instance.ClearAllTable();
		LoadTable("Balance", "Balance_Table", new Model.Balance_TableList { DataList = new List<Model.Balance_Table> { new Model.Balance_Table { ValueKey = DataForm.Balance.HeroBook_Open_Level, Value = 10 } } });
		LoadTable("HeroBookBuff", "HeroBookBuff", new Model.HeroBookBuffList { DataList = new List<Model.HeroBookBuff> { new Model.HeroBookBuff { HeroBook_Idx = 3, StarGrade_Cnt = 30 } } });
		QueryData._HeroBookBuffInfo._HeroBookBuffList = new List<int>();
		// UI_Element_HeroBook_Buff.OnClickComplete: the buff of the element clicked.
		var sent = Call("HeroBookBuffSave", () => GameServer.Server.Rows("HeroBookBuffList", new[] { "3" }), done => ServerControl._RealServer.HeroBookBuffSave(done, 3));

		Assert.Equal(3, (long)sent["buff_idx"]);
		Assert.Equal(new[] { 3 }, _hero._heroBookBuffList);
		Assert.Equal(3, QueryData._HeroBookBuffInfo._LastBookBuffIndex);
	}

	[Fact]
	public void HeroBookBuffWhoseSkillHasTwoEffectsCountsItsValueOnce()
	{
		GameData._Instance.ClearAllTable();
		LoadTable("Balance", "Balance_Table", new Model.Balance_TableList { DataList = new List<Model.Balance_Table> { new Model.Balance_Table { ValueKey = DataForm.Balance.HeroBook_Open_Level, Value = 10 } } });
		// Buff 1's skill raises attack and defence, each by 1 and 1 a level past the first: 5 at the buff's level 5.
		LoadTable("PassiveSkill", "Hero_P_Skill_Base", new Model.Hero_P_Skill_BaseList { DataList = new List<Model.Hero_P_Skill_Base> { new Model.Hero_P_Skill_Base { Hero_PSkill_Idx = 1,
			P_Skill_Type_Idx_1 = (int)eActionType.p_atk, P_Skill_Val_1 = 1, P_Skill_LevelUp_Base_1 = 1, P_Skill_Type_Idx_2 = (int)eActionType.p_def, P_Skill_Val_2 = 1, P_Skill_LevelUp_Base_2 = 1 } } });
		LoadTable("HeroBookBuff", "HeroBookBuff", new Model.HeroBookBuffList { DataList = new List<Model.HeroBookBuff> { new Model.HeroBookBuff { HeroBook_Idx = 1, StarGrade_Cnt = 1, Skill_Idx = 1, Skill_Val = 5 } } });
		QueryData._HeroBookBuffInfo._HeroBookBuffList = new List<int> { 1 };

		// UI_Pop_HeroBook_Lobby's buff labels: one for the skill, with the buff's value.
		Assert.Equal(5, QueryData._HeroBookBuffInfo.GetSortedBuffs().Single(buff => buff.Key == 1).Value);
	}

	[Fact]
	public void WeaponPieceShopBuyMapsTheShardsBought()
	{
		LoadItemTables();
		// UI_Pop_WeaponPieceShop: the skin's Weapon_Skin_Idx; the reply holds the gems left and the shards.
		var reply = GameServer.Server.AddRows(GameServer.Server.Rows("MemberInfo", Member(5000, 100)), "ItemInfo", new[] { "240801", "1" });
		var sent = Call("ShopWeaponSkinBuy", () => reply, done => ServerControl._RealServer.ShopWeaponSkinBuy(801, done));

		Assert.Equal(801, (long)sent["weapon_skin_idx"]);
		Assert.Equal(1, QueryData._HeroInfo.GetItemData(240801).item_count);
	}

	// A piece of gear of the hero in part 1 (head).
	static PacketModel.SubHeroEquipment Gear(int reinforce, int smelt)
	{
		var gear = new PacketModel.SubHeroEquipment();
		gear.SetBase(new PacketModel.HeroEquipment { hero_no = HeroNo, item_index = 200101, item_parts_index = 1, reinforce_level = reinforce, smelt_step = smelt });
		return gear;
	}
}
