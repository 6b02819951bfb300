/*
 * Exercises the PVE server calls of ServerControl._RealServer and several PVE screens against the
 * local test server, then checks what each request carried and how the reply was mapped into
 * QueryData and the data tables. The constructor logs in and writes a fixed set of table files;
 * LoadTable records each path so Dispose can delete them, clear the tables and then hand off to
 * the base class. Most tests keep one order: Reply sets the rows returned for a function name, the
 * call or button runs, Call or a Pump on a condition waits, and Sent reads back the request's
 * parameters. Tests that build screens from prefabs copy the Player's prefab content in and clear
 * it again before their assertions.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Network;
using Xunit;
using Server = GameServer.Server;

// The PVE jobs (story stages, daily/hero/survival/underground dungeons, scenario library, tutorial, developer cheats):
// the server calls their screens and modes make, against the server stand-in, and the replies mapped into QueryData.
public class PveTests : ServerTestBase
{
	/// <summary>
	/// xUnit makes a new instance for every test, so this setup runs before each one and each test
	/// starts from the same tables.
	/// </summary>
	public PveTests()
	{
		// The login comes before the tables are cleared and rewritten, so only the rows below are
		// loaded when a test body runs.
		LogIn();
		// The tables these jobs read, written as the game's table files.
		GameData._Instance.ClearAllTable();
		// Stage 101 leads to 102, and 102 names 101 as its Before_Stage; StageList relies on this
		// chain when it checks which stage may be entered next.
		LoadTable("Stage_Base_Info", "StageInfo", new Model.Stage_Base_InfoList { DataList = new List<Model.Stage_Base_Info>
		{
			new Model.Stage_Base_Info { Stage_Idx = 101, Stage_Next = 102, Area_Idx = 100, Area_Stage_Idx = 1, Battle_Mode_Type_Idx = (int)eBattleModeType.Story_Normal },
			new Model.Stage_Base_Info { Stage_Idx = 102, Stage_Next = 103, Before_Stage = 101, Area_Idx = 100, Area_Stage_Idx = 2, Battle_Mode_Type_Idx = (int)eBattleModeType.Story_Normal },
		} });
		// Spending gems or gold is checked against the quest tables: one daily quest of another clear type.
		LoadTable("Quest_Base", "Quest_Base", new Model.Quest_BaseList { DataList = new List<Model.Quest_Base> { new Model.Quest_Base { Quest_Idx = 1, Quest_Tab_Idx = (int)eQuestTabType.Daily } } });
		LoadTable("Quest_Clear_Type", "Quest_Clear_Type", new Model.Quest_Clear_TypeList { DataList = new List<Model.Quest_Clear_Type>() });
		// The value 3 is the daily play cap that HeroDungeonClear checks through RemainCount.
		LoadTable("Balance_Table", "Balance", new Model.Balance_TableList { DataList = new List<Model.Balance_Table> { new Model.Balance_Table { ValueKey = DataForm.Balance.Hero_Dungeon_Day_Play_Number, Value = 3 } } });
		// Empty here. The tutorial test rewrites this file and Resets the table that is already
		// loaded.
		LoadTable("Tutorial_Base", "Tutorial_Base", new Model.Tutorial_BaseList { DataList = new List<Model.Tutorial_Base>() });
		// Chapters 1 and 2 are the rows that the library test reads back through GetData.
		LoadTable("Scenario_Library_Main_List", "Scenario_Library_Main_List", new Model.Scenario_Library_Main_ListList { DataList = new List<Model.Scenario_Library_Main_List> { new Model.Scenario_Library_Main_List { Idx = 1 }, new Model.Scenario_Library_Main_List { Idx = 2 } } });
	}

	/// <summary>
	/// The order matters: the files go first, then the loaded tables are cleared, and only then
	/// does the base class tear down.
	/// </summary>
	public override void Dispose()
	{
		foreach (string file in _tableFiles)
			File.Delete(file);
		GameData._Instance.ClearAllTable();
		base.Dispose();
	}

	/// <summary>
	/// A file name written twice, such as Balance_Table, appears twice here. File.Delete does not
	/// throw for a path that is already gone.
	/// </summary>
	readonly List<string> _tableFiles = new List<string>();

	// Writes a table's rows where the game reads its table file, and loads the table.
	void LoadTable<TList>(string fileName, string tableName, TList rows)
	{
		// WriteTable returns the path it wrote, which is kept for Dispose. With a null tableName
		// the file is written but not loaded.
		_tableFiles.Add(TableTests.WriteTable(fileName, rows));
		if (tableName != null)
			GameData._Instance.LoadTable(tableName);
	}

	[Fact]
	public void StageList_MapsClearedStagesAreaChestsAndScenarios()
	{
		// Stage 101 is cleared with 3 stars and 102 with 2. The test reads these counts back from
		// GetStageClearStarCount.
		var reply = WithMember("StageClearInfo", new[] { "101", "3", "0", "0" }, new[] { "102", "2", "0", "0" });
		// AddRows adds to the same reply object, so the StageReward row (area 100, one box opened)
		// and the MemberScenario row (scenario 7) ride along with it.
		Server.AddRows(reply, "StageReward", new[] { "100", "1" });
		Reply("StageList", Server.AddRows(reply, "MemberScenario", new[] { "7", "1" }));

		Call(done => ServerControl._RealServer.StageList(done));

		QueryForm.StageInfoList stages = QueryData._StageInfo;
		Assert.Equal(3, stages.GetStageClearStarCount(101));
		Assert.Equal(2, stages.GetStageClearStarCount(102));
		Assert.Equal(1, stages.GetStageReward(100).open_box_count);
		Assert.True(stages.IsClearScenario(7));
		// The next stage opens once the one before it is cleared; 101 is always open.
		Assert.True(stages.IsAbleEnterStage(103));
		Assert.False(stages.IsAbleEnterStage(104));
	}

	[Fact]
	public void StageStart_SendsTheStageAndKeepsItsDrops()
	{
		// The reply carries stamina 44 in MemberInfo and one DropItem row whose first column,
		// 9001, is read back as drop_idx.
		Reply("StageStart", Server.AddRows(Server.Rows("MemberInfo", Member(stamina: 44)), "DropItem", new[] { "9001", "5001", "2", "1" }));

		Call(done => ServerControl._RealServer.StageStart(102, done));

		Assert.Equal(102, (int)Sent("StageStart")["stage_idx"]);
		Assert.Equal(102, QueryData._StageInfo._stageCurrent.Stage_Idx);
		Assert.Equal(9001, QueryData._StageInfo._stageDropItemList.Single().drop_idx);
		Assert.Equal(44, QueryData._HeroInfo._MemberInfo.stamina);
	}

	[Fact]
	public void StageClear_SendsStarsAndHeroesAndReplacesTheStageRecord()
	{
		// The stage is seeded with a 1-star record so that, after the reply, Single proves the
		// record was replaced rather than appended.
		QueryData._StageInfo.SetStageClearInfo(new List<PacketModel.StageClearInfo> { new PacketModel.StageClearInfo { Stage_Idx = 101, Clear_Star = 1 } });
		Reply("StageClear", WithMember("StageClearInfo", new[] { "101", "3", "0", "0" }));

		// The arguments are stage 101, drop 9001, 3 stars and heroes 11 and 12. The second hero in
		// the list is sent as hero_idx2, which is 12.
		Call(done => ServerControl._RealServer.StageClear(101, 9001, 3, new List<int> { 11, 12 }, done));

		JsonNode sent = Sent("StageClear");
		Assert.Equal(9001, (long)sent["drop_idx"]);
		Assert.Equal(3, (int)sent["stage_star"]);
		Assert.Equal(12, (int)sent["hero_idx2"]);
		// The server's record replaces the stage's old one instead of adding a second.
		Assert.Equal(3, QueryData._StageInfo._stageClearInfo.Single().Clear_Star);
	}

	[Fact]
	public void StageFail_SendsTheModeAndFillsEmptyHeroSlotsWithZero()
	{
		Reply("StageFail", Server.Rows("MemberInfo", Member()));

		// Only hero 11 is passed, so hero_idx1 is 11 and the unused third slot goes out as 0.
		Call(done => ServerControl._RealServer.StageFail(102, (int)eBattleModeType.Story_Normal, new List<int> { 11 }, done));

		JsonNode sent = Sent("StageFail");
		Assert.Equal((int)eBattleModeType.Story_Normal, (int)sent["battle_mode_type"]);
		Assert.Equal(11, (int)sent["hero_idx1"]);
		Assert.Equal(0, (int)sent["hero_idx3"]);
	}

	[Fact]
	public void StageChestOpen_SendsAreaAndChestAndTakesTheNewMemberInfo()
	{
		Reply("StageChestOpen", Server.Rows("MemberInfo", Member(gem: 130)));

		// The arguments are area 100 and chest 2. Only chest_type is asserted; the new gem count
		// of 130 comes from the reply's MemberInfo.
		Call(done => ServerControl._RealServer.StageChestOpen(100, 2, done));

		Assert.Equal(2, (int)Sent("StageChestOpen")["chest_type"]);
		Assert.Equal(130, QueryData._HeroInfo._MemberInfo.gem);
	}

	[Fact]
	public void StageClearForTicket_SweepOfAThreeStarStageSendsTheCountAndMapsTheResult()
	{
		// The stage is seeded at 3 stars before the popup is set up for it, matching the
		// three-star stage the test is about.
		QueryData._StageInfo.SetStageClearInfo(new List<PacketModel.StageClearInfo> { new PacketModel.StageClearInfo { Stage_Idx = 102, Clear_Star = 3 } });
		var reply = WithMember("StageDropInfo", new[] { "120", "800" });
		Reply("StageClearForTicket", Server.AddRows(reply, "StageClearInfo", new[] { "102", "3", "0", "0" }));
		LoadTable("Stage_Reward_Item", "Stage_Reward_Item", new Model.Stage_Reward_ItemList { DataList = new List<Model.Stage_Reward_Item>() });
		UIPopStageInfo info = Screen<UIPopStageInfo>();
		// The prefab's three stars.
		info.clearStarList = new List<UnityEngine.GameObject> { new UnityEngine.GameObject(), new UnityEngine.GameObject(), new UnityEngine.GameObject() };
		info.Setup(null, new DataForm.StageInfo { Stage_Idx = 102, Battle_Mode_Type_Idx = eBattleModeType.Story_Normal, Play_Token_Cost = 6 });

		// Stamina 50 covers a run of 6: the sweep of ten goes to the server.
		info.BtnSeveralTimes();
		// BtnSeveralTimes takes no callback, so the test pumps until the reply's gold arrives. The
		// ?. covers the time before any drop info exists.
		Pump(() => QueryData._StageInfo._stageDropInfo?.gold == 800);

		Assert.Equal(10, (int)Sent("StageClearForTicket")["ticket_type"]);
		Assert.Equal(800, QueryData._StageInfo._stageDropInfo.gold);
		Assert.Equal(3, QueryData._StageInfo.GetStageClearStarCount(102));
	}

	[Fact]
	public void Sweep_ARunThatDroppedNothingShowsItsGoldWithTheStoryGoldEvent()
	{
		// A gold event of 200 more on story stages.
		QueryData._EventInfo._EventDoubleContentsInfo.Add(new PacketModel.EventDoubleContentsInfo { battle_mode_type_idx = (int)eBattleModeType.Story_Normal, reward_inc_type = (int)EventSystem.Reward_Inc_Type.Gold_Inc, val_type_idx = (int)eMathType.plus, val_type_value = 200 });
		// The top menu's stamina cap, which the sweep updates.
		LoadTable("Balance_Table", null, new Model.Balance_TableList { DataList = new List<Model.Balance_Table> { new Model.Balance_Table { ValueKey = DataForm.Balance.Team_MaxLevel, Value = 60 } } });
		// This rewrite dropped the constructor's Balance row; Reset is called on the table that
		// was already loaded from this file.
		GameData.GetTable<DataTable.Balance>().Reset();
		LoadTable("Team_Exp_Info", "ExpTeam", new Model.Team_Exp_InfoList { DataList = new List<Model.Team_Exp_Info> { new Model.Team_Exp_Info { Team_Level = 10 } } });
		LoadTable("Vip_Table", "Vip", new Model.Vip_TableList { DataList = new List<Model.Vip_Table> { new Model.Vip_Table() } });
		LoadTable("Sound_Table", "Sound", new Model.Sound_TableList { DataList = new List<Model.Sound_Table>() });
		// Both the popup and its row object are copied from the Player's prefabs so that Setup can
		// build its rows.
		foreach (System.Type screen in new[] { typeof(UIPopSweep), typeof(UISweepObject) })
			UnityEngine.GameObject.PrefabContent[screen] = Player.PrefabContent[screen];
		UIPopSweep sweep = Screen<UIPopSweep>();

		// The single drop has item_index 0. With the story gold event, the run's 800 gold plus 200
		// gives 1000 on the row's gold label.
		sweep.Setup(new List<PacketModel.DropItem> { new PacketModel.DropItem { item_index = 0, item_rownum = 1 } }, new PacketModel.StageDropInfo { exp = 120, gold = 800 }, 6, eBattleModeType.Story_Normal);
		UnityEngine.GameObject.PrefabContent.Clear();

		// The expected text goes through the same comma formatting that the label uses.
		Assert.Equal(BLUtils.SetCommaString(1000), UnityEngine.Object.FindObjectOfType<UISweepObject>()._labelGetGold.text);
	}

	[Fact]
	public void DailyDungeonInfo_MapsTheDayTokensAndCoolTimes()
	{
		var reply = WithMember("DailyDungeonDayOfWeek", new[] { "3" });
		// For dungeon 5/230 the row gives 2 tokens and 600 seconds left, which is why the cool
		// time has not ended.
		Reply("DailyDungeonInfo", Server.AddRows(reply, "DailyDungeonInfo", new[] { "5", "230", "2", "600" }));

		Call(done => ServerControl._RealServer.DailyDungeonInfo(done));

		QueryForm.DailyDungeon daily = QueryData._DailyDungeon;
		Assert.Equal(3, daily._DayofWeek.dayofweek);
		Assert.Equal(2, daily.FindDungeonInfo(5, 230).token_count);
		// last_play_time is the seconds left before the dungeon opens again.
		Assert.False(daily.isCoolTimeEnd(230));
		// A range rather than 600 exactly, since time may pass between mapping the reply and
		// reading it back.
		Assert.InRange(daily.GetCoolTimeToSec(230), 590, 600);
	}

	[Fact]
	public void DailyDungeonCard_ADungeonTheServerSentNoInfoForShowsItsAttemptsUsedAndStaysLocked()
	{
		// A death room open every day, capped at 3 clears, unlocked from team level 1.
		var deathRoom = new Model.Daily_Base { Daily_Idx = 2202, Battle_Mode_Type_Idx = (int)eBattleModeType.Daily_Dungeon_DeathRoom, Day_Idx = (int)eWeek.Everyday, Daily_Max_Clear = 3, Daily_Open_TeamLv = 1 };
		LoadTable("Daily_Base", "Daily_Base", new Model.Daily_BaseList { DataList = new List<Model.Daily_Base> { deathRoom } });
		LoadTable("Vip_Table", "Vip", new Model.Vip_TableList { DataList = new List<Model.Vip_Table> { new Model.Vip_Table() } });
		UIDataModel.UIDailyDungeonSelectObject card = Screen<UIDataModel.UIDailyDungeonSelectObject>();

		// No reply was mapped for dungeon 2202, so whatever FindDungeonInfo returns for it is
		// passed straight to the card.
		card.SetInfo(deathRoom, QueryData._DailyDungeon.FindDungeonInfo(2202, deathRoom.Battle_Mode_Type_Idx));

		Assert.Equal("0/3", card.label_tryCount.text);
		Assert.True(card.obj_BtnOff.activeSelf);
		Assert.False(card.isEnoughPlayCount());
	}

	[Fact]
	public void DeathRoomClear_SendsTheKillsAndMapsDropsAndCoolTime()
	{
		var reply = WithMember("DropItem", new[] { "0", "5001", "4", "1" });
		// The DailyDungeonInfo row for 6/220 ends in 0 seconds left, so its cool time has already
		// ended after mapping.
		Reply("DailyDeathroomClear", Server.AddRows(reply, "DailyDungeonInfo", new[] { "6", "220", "1", "0" }));

		// The arguments are dungeon 6, the death room mode, 40 kills and 2 named kills.
		Call(done => ServerControl._RealServer.DailyDungeon_DeathroomClear(6, (int)eBattleModeType.Daily_Dungeon_DeathRoom, 40, 2, done));

		JsonNode sent = Sent("DailyDeathroomClear");
		Assert.Equal(40, (int)sent["monster_kill_count"]);
		Assert.Equal(2, (int)sent["named_monster_kill_count"]);
		Assert.Equal(4, QueryData._DailyDungeon._itemInfo.Single().item_count);
		Assert.True(QueryData._DailyDungeon.isCoolTimeEnd(220));
	}

	[Fact]
	public void DestroyerClear_SendsTheWavesAndKeepsTheSavedGold()
	{
		var reply = WithMember("SaveGold", new[] { "wave", "4200" });
		Reply("DailyDestroyerClear", reply);

		// The last three numbers, 6, 25 and 9, come back in the request as end_wave,
		// break_object_last_per and critical_point.
		Call(done => ServerControl._RealServer.DailyDungeon_DestroyerClear(7, (int)eBattleModeType.Daily_Dungeon_Destroyer, 3, 1, 6, 25, 9, done));

		JsonNode sent = Sent("DailyDestroyerClear");
		Assert.Equal(6, (int)sent["end_wave"]);
		Assert.Equal(25, (int)sent["break_object_last_per"]);
		Assert.Equal(9, (int)sent["critical_point"]);
		Assert.Equal(4200, QueryData._DailyDungeon.GetDestroyerGold().Gold);
	}

	[Fact]
	public void TowerOfMarch_ListThenClearSendsTheThreeHeroes()
	{
		// Stage 211 lists heroes 11, 12 and 13, and the all-clear list holds 210, which the reward
		// check reads.
		var list = WithMember("AdvanceTowerList", new[] { "8", "211", "1", "11", "12", "13", "0" });
		Reply("DailyAdvanceTowerList", Server.AddRows(list, "AdvanceTowerAllClearList", new[] { "210" }));
		Reply("DailyAdvanceTowerClear", Server.Rows("MemberInfo", Member()));

		Call(done => ServerControl._RealServer.DailyDungeon_TowerOfMarchList(done));
		// The list call finishes before the clear call starts, and the clear sends its heroes in
		// separate fields, the third being hero_idx_3 = 13.
		Call(done => ServerControl._RealServer.DailyDungeon_TowerOfMarchClear(8, 211, 11, 12, 13, done));

		Assert.Equal(12, QueryData._DailyDungeon.FindTowerOfMarchStageInfo(211).hero2);
		Assert.True(QueryData._DailyDungeon.IsAlreadyGetReward(eBattleModeType.Daily_Dungeon_Tower_Main));
		Assert.Equal(13, (int)Sent("DailyAdvanceTowerClear")["hero_idx_3"]);
	}

	[Fact]
	public void HeroDungeonClear_SendsTheHeroAndCountsTheDayPlaysLeft()
	{
		var reply = WithMember("HeroDungeonClearList", new[] { "1601", "3", "2" }, new[] { "1602", "1", "5" });
		// The StageClearInfo row in the same reply also gives stage 1601 three stars in
		// QueryData._StageInfo.
		Reply("HeroDungeonClear", Server.AddRows(reply, "StageClearInfo", new[] { "1601", "3", "2", "0" }));

		// Hero 21 is the last argument and goes out as hero_idx.
		Call(done => ServerControl._RealServer.HeroDungeonClear(1601, 0, 3, 21, done));

		Assert.Equal(21, (int)Sent("HeroDungeonClear")["hero_idx"]);
		QueryForm.HeroDungeonStageInfo dungeon = QueryData._HeroDungeonInfo;
		Assert.Equal(3, dungeon.GetClearStarRate(1601));
		Assert.Equal(3, QueryData._StageInfo.GetStageClearStarCount(1601));
		// Three plays a day (Balance): two used leave one, more than three leave none, none used leave three.
		Assert.Equal(1, dungeon.RemainCount(1601));
		Assert.Equal(0, dungeon.RemainCount(1602));
		Assert.Equal(3, dungeon.RemainCount(1603));
	}

	[Fact]
	public void SurvivalInfo_MapsTheStageHeroesAndEnemies()
	{
		// The SurvivalStageInfo row gives step 7 with 2 stars, the SurvivalHero row gives hero 21
		// 800 hp, and the single enemy row carries 650 hp.
		var reply = WithMember("SurvivalInfo", new[] { "9000", "6", "1", "0" });
		Server.AddRows(reply, "SurvivalStageInfo", new[] { "7", "2" });
		Server.AddRows(reply, "SurvivalHero", new[] { "21", "800", "30", "0", "1500" });
		Reply("SurvivalInfo", Server.AddRows(reply, "SurvivalEnemyList", new[] { "7", "31", "3", "20", "1", "1000", "650", "10", "1400", "0" }));

		Call(done => ServerControl._RealServer.SurvivalInfo(done));

		QueryForm.SurvivalInfo survival = QueryData._SurvivalInfo;
		Assert.Equal(7, survival.Get_CurrentStageStep());
		Assert.Equal(2, survival.GetClearStar());
		Assert.Equal(800, survival.Get_UnitHpInfo(21).hp);
		Assert.Equal(650, survival.GetEnemyHeroInfos().Single()._hp);
	}

	[Fact]
	public void SurvivalStart_AOneHeroTeamIsRefused()
	{
		// The player owns only hero 21, and only that one is selected below.
		QueryData._HeroInfo._HeroInfoDataList.Add(new QueryForm.HeroInfoData { _heroInfo = new SubMemberHeroInfo { hero_no = 1, hero_seq = 21, hero_star = 1, hero_level = 10 } });
		LoadTable("Sound_Table", "Sound", new Model.Sound_TableList { DataList = new List<Model.Sound_Table>() });
		UI_Pop_SurvivalLobby lobby = Screen<UI_Pop_SurvivalLobby>();
		lobby._surVivalLobbyBase.SelectCallBack(new List<eUnitName> { (eUnitName)21 });

		lobby.Btn_Click_Start();

		// The result sends three heroes: the lobby asks for a full team.
		Pump(() => UnityEngine.Object.FindObjectOfType<UIPopupControl>() != null);
		Assert.Equal(DataString.GetUIString("Dialogue_Survival_Need_Player"), UnityEngine.Object.FindObjectOfType<UIPopupControl>()._Label_Context.text);
	}

	[Fact]
	public void SurvivalLobby_TheRivalSettingGivesTheBattlesSpawnerEachRivalsStatus()
	{
		var reply = WithMember("SurvivalInfo", new[] { "9000", "6", "1", "0" });
		// Two rivals, 31 and 32, with 650 and 900 hp; their order here is the order the spawner is
		// expected to keep.
		Reply("SurvivalInfo", Server.AddRows(reply, "SurvivalEnemyList", new[] { "7", "31", "3", "20", "1", "1000", "650", "10", "1400", "0" }, new[] { "7", "32", "3", "20", "1", "1000", "900", "10", "1400", "0" }));
		Call(done => ServerControl._RealServer.SurvivalInfo(done));
		// The rivals' gear (grade 1) and default weapon skins, which the lobby's rival data reads.
		LoadTable("Item_Gear_Base_Table", "ItemAccGearBase", new Model.Item_Gear_Base_TableList { DataList = new[] { 31, 32 }.Select(hero => new Model.Item_Gear_Base_Table { Item_Idx = hero, Hero_Idx = hero, Item_Grade_Idx = 1, Item_Icon_Name = "" }).ToList() });
		LoadTable("Weapon_Skin_Table", "Weapon_Skin_Table", new Model.Weapon_Skin_TableList { DataList = new[] { 31, 32 }.Select(hero => new Model.Weapon_Skin_Table { Weapon_Skin_Idx = hero, Hero_Idx = hero, Weapon_Skin_Type = (int)DataTable.Weapon_Skin_Table.SkinType.Default, Weapon_AssetBundle = "", Weapon_Resource = "" }).ToList() });
		// As UI_Pop_SurvivalLobby.Setup sets its rivals.
		Screen<UI_Pop_SurvivalLobby>()._surVivalLobbyBase.EnemySetting(null, new System.Collections.ArrayList(QueryData._SurvivalInfo.GetEnemyList()), null);

		// As SurvivalMode.SetupMonsterSpawner hands the rivals to the battle's spawner (its unit creator reads their stats rows and star 3).
		LoadTable("Hero_Base_Stats", "Stats", new Model.Hero_Base_StatsList { DataList = new[] { 31, 32 }.Select(hero => new Model.Hero_Base_Stats { Hero_Idx = hero }).ToList() });
		LoadTable("Hero_StarGrade_Base", "StarGrade", new Model.Hero_StarGrade_BaseList { DataList = new List<Model.Hero_StarGrade_Base> { new Model.Hero_StarGrade_Base { Idx = 3 } } });
		MonsterSpawnerSurvival spawner = new UnityEngine.GameObject().AddComponent<MonsterSpawnerSurvival>();
		// Each enemy entry's _index is turned back into a unit name to fetch its full info data
		// for the spawner.
		spawner.CreateHeroMobs(QueryData._SurvivalInfo.GetEnemyHeroInfos().Select(e => QueryData._SurvivalInfo.GetEnemyHeroInfoData((eUnitName)e._index)).ToList());

		// The spawner's unit creator holds the rivals in the same order, 31 then 32.
		Assert.Equal(new[] { 31, 32 }, spawner._UnitCreator._UnitInfos.Select(u => (int)u.unitStatus._unitName));
	}

	[Fact]
	public void UnderDungeonClear_SendsTheHeroesAndReloadsTheDungeon()
	{
		var reply = WithMember("UnderDungeonInfo", new[] { "4" });
		// Search row 1, 2, 300: the 2 is read back as search_enable_count.
		Server.AddRows(reply, "UnderDungeonSearchInfo", new[] { "1", "2", "300" });
		Reply("UnderDungeonClear", Server.AddRows(reply, "DropItem", new[] { "0", "5002", "1", "1" }));

		// Unlike the other calls, this one takes the callback first, then stage 4 and heroes 21,
		// 22 and 23.
		Call(done => ServerControl._RealServer.UnderDungeonClear(done, 4, 21, 22, 23));

		JsonNode sent = Sent("UnderDungeonClear");
		Assert.Equal(4, (int)sent["clear_stage_idx"]);
		Assert.Equal(23, (int)sent["hero_idx_3"]);
		Assert.Equal(4, QueryData._UnderDungeonInfo._UnderDungeonInfo.clear_stage_idx);
		Assert.Equal(2, QueryData._UnderDungeonInfo._UnderDungeonSearchInfo.search_enable_count);
		Assert.Equal(5002, QueryData._StageInfo._stageDropItemList.Single().item_index);
	}

	[Fact]
	public void Library_InfoThenRewardMovesTheChapterToRewarded()
	{
		// LibaryInfo replies with chapter 1 as complete; ScenarioReward later replies with it as
		// reward.
		Reply("LibaryInfo", Server.Rows("MemberScenario", new[] { "1", ((int)eScenarioState.complete).ToString() }));
		Reply("ScenarioReward", WithMember("MemberScenario", new[] { "1", ((int)eScenarioState.reward).ToString() }));
		var library = GameData.GetTable<DataTable.Scenario_Library_Main_List>();

		Call(done => ServerControl._RealServer.LibaryInfo(done));
		// A chapter seen but not yet rewarded is flagged; one not played is not.
		Assert.True(library.GetData(1).IsNoti);
		// In this state chapter 1 sorts as SCEOND; chapter 2 has no row and is not flagged.
		Assert.Equal(eLibrarySort.SCEOND, library.GetData(1).librarySort);
		Assert.False(library.GetData(2).IsNoti);

		Call(done => ServerControl._RealServer.ScenarioReward(1, done));

		Assert.Equal(1, (int)Sent("ScenarioReward")["sc_idx"]);
		Assert.Equal(eScenarioState.reward, library.GetData(1).state);
		Assert.False(library.GetData(1).IsNoti);
		// After the reward, IsClearScenario with the view state still holds for chapter 1.
		Assert.True(QueryData._ScenarioInfo.IsClearScenario(1, (int)eScenarioState.view));
	}

	[Fact]
	public void ScenarioDialogue_ALineSaidWhileTheSkipButtonIsHiddenIsShown()
	{
		UnityEngine.GameObject.PrefabContent[typeof(ScenarioDialogue)] = Player.PrefabContent[typeof(ScenarioDialogue)];
		ScenarioDialogue dialogue = Screen<ScenarioDialogue>();
		// The copied prefab is cleared right after the screen is made, before Init runs.
		UnityEngine.GameObject.PrefabContent.Clear();
		dialogue.Init(() => { }, () => { });
		// As a fade out leaves it.
		dialogue.ShowBtnSkip(false);

		// This is a situation line at sayIndex 1, said while the skip button is hidden; its box
		// must still become active.
		dialogue.Say(new ScenarioDialogue.ScenarioDialogueData { actor = 0, position = Scenario.eActorPosition.Situation, sayIndex = 1 });

		Assert.True(dialogue._situationBox.activeSelf);
	}

	[Fact]
	public void TutorialSave_CompletesTheStepAndOpensTheNextOne()
	{
		// Tutorial 4 of the lobby waits for tutorial 3.
		LoadTable("Tutorial_Base", null, new Model.Tutorial_BaseList { DataList = new List<Model.Tutorial_Base>
		{
			new Model.Tutorial_Base { Idx = 3, Start_Battle_Mode_Type_Idx = (int)eBattleModeType.Main_Lobby },
			new Model.Tutorial_Base { Idx = 4, Start_Battle_Mode_Type_Idx = (int)eBattleModeType.Main_Lobby, Require_SubType_Idx = (int)DataForm.Tutorial_Base.eTutorial_SubRequireType.TutorialComplete, SubType_Value = 3 },
		} });
		// Reset is called after the rewrite so the table holds tutorials 3 and 4.
		GameData.GetTable<DataTable.Tutorial_Base>().Reset();
		Reply("TutorialSave", WithMember("TutorialClearList", new[] { "3", "1" }));
		TutorialManager tutorial = SingletonMono<TutorialManager>.Instance;
		Assert.True(tutorial.CheckTutorial(eBattleModeType.Main_Lobby));
		// Before saving, tutorial 3 is the lobby's current one, since tutorial 4 still waits for
		// it.
		Assert.Equal(3, tutorial.tutorialBase.Idx);

		bool saved = false;
		// The reply's TutorialClearList marks 3 as cleared, which meets tutorial 4's requirement,
		// so the next lobby check picks 4.
		tutorial.SaveTutorial(() => saved = true);
		Pump(() => saved);

		Assert.Equal(3, (int)Sent("TutorialSave")["tutorial_idx"]);
		Assert.Contains(3, QueryData._TutorialInfo._tutorialList);
		Assert.True(tutorial.CheckTutorial(eBattleModeType.Main_Lobby));
		Assert.Equal(4, tutorial.tutorialBase.Idx);
	}

	[Fact]
	public void DevCheat_SendsTheLevelGoldAndItem()
	{
		foreach (string function in new[] { "UserLevelUpdate", "UserGoldAdd", "ItemUpdate" })
			Reply(function, Server.Rows("MemberInfo", Member()));

		// These cheats take no callback, so the test waits until the log shows three POST lines.
		ServerControl._RealServer.DevCheat_UserLevelUpdate(30);
		ServerControl._RealServer.DevCheat_UserGoldAdd(5000);
		ServerControl._RealServer.DevCheat_ItemUpdate(5001, 9);
		Pump(() => _server.Log.Count(line => line.StartsWith("POST ")) == 3);

		Assert.Equal(30, (int)Sent("UserLevelUpdate")["level"]);
		Assert.Equal(5000, (int)Sent("UserGoldAdd")["gold"]);
		Assert.Equal(9, (int)Sent("ItemUpdate")["count"]);
	}

	[Fact]
	public void StageWin_TheResultOfAStageThatLeavesTheLeaderOutEndsTheStoryStage()
	{
		// Stage 101 leaves hero 7 out, and hero 7 (hero_no 70) led the party: the result screen skips it in its rows.
		GameData.GetTable<DataTable.StageInfo>().GetData(101).Not_Entry_Hero_Idx = 7;
		LoadTable("Sound_Table", "Sound", new Model.Sound_TableList { DataList = new List<Model.Sound_Table>() });
		var leader = new QueryForm.HeroInfoData { _heroInfo = new SubMemberHeroInfo { hero_no = 70, hero_seq = 7 } };
		QueryData._HeroInfo._HeroInfoDataList.Add(leader);
		GameData._heroInfoList = new List<QueryForm.HeroInfoData> { leader };
		// Leader hero_no 70 is the hero_seq 7 that stage 101 leaves out.
		GameData._leaderHeroIdx = 70;
		GameData._currentStageIdx = 101;
		GameData._battleResultData._battleResult = eBattleResult.Win;
		// Set to false first so the assertion shows that the result screen set it.
		GameData._IsStoryStageEnd = false;

		UnityEngine.GameObject.PrefabContent[typeof(UIPopBattleResult)] = Player.PrefabContent[typeof(UIPopBattleResult)];
		Screen<UIPopBattleResult>();
		// One frame step runs the result screen after it is made, before the copied prefab is
		// cleared.
		UnityEngine.FrameLoop.Step();
		UnityEngine.GameObject.PrefabContent.Clear();

		Assert.True(GameData._IsStoryStageEnd);
	}
}
