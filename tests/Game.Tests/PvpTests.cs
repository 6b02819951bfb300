using System.Collections.Generic;
using System.Linq;
using Network;
using PVP;
using Xunit;
using Server = GameServer.Server;

// The PVP jobs: the game's RealServer/AuthServer calls and its TCP match client against the server stand-in,
// and what QueryData._Pvp / _BestHeroInfo make of the replies.
public class PvpTests : ServerTestBase
{
	const long Me = 4242;

	public PvpTests()
	{
		// Logged in on a channel whose PVP server is the stand-in; the replies' MemberInfo row repeats the player.
		LogIn();
		QueryData._Pvp = new QueryForm.Pvp();
		Singleton<GameServerChannelManager>._Instance._SelectChannel = new GameServerChannel { server_idx = 1, pvp_socket_ip = "127.0.0.1", pvp_socket_port = _server.PvpPort.ToString() };
	}

	[Fact]
	public void ArenaHeroSetSavesTheTeamAndListsChallengersByRank()
	{
		var reply = WithMember("AsyncBestPvpInfo", new[] { Me.ToString(), "9", "9", "8", "8", "1", "0", "0", "100", "10", "500" }, new[] { Me.ToString(), "9", "9", "8", "8", "1", "0", "0", "100", "11", "400" });
		Server.AddRows(reply, "AsyncBestPvpChallengeList", new[] { "70", "7", "20", "far", "0", "", "0", "0", "0" }, new[] { "50", "5", "20", "near", "0", "", "0", "0", "0" });
		Reply("BestPVPHeroSet", Server.AddRows(reply, "AsyncBestPvpChallengeHeroList", new[] { "50", "12", "300", "20" }, new[] { "70", "13", "300", "20" }, new[] { "50", "14", "300", "20" }));

		Call(done => ServerControl._RealServer.BestPVPHeroSet(new List<eUnitName> { (eUnitName)10, (eUnitName)11 }, done));

		var arena = QueryData._BestHeroInfo;
		Assert.Equal(new[] { 10, 11 }, arena._myInfo._heroes);
		Assert.Equal(new[] { "near", "far" }, arena._challengeList.Select(c => c._info.nickname));
		Assert.Equal(new[] { 12, 14 }, arena._challengeList[0]._heroes.Select(h => h.hero_idx));
		Assert.Equal(11, (int)Sent("BestPVPHeroSet")["hero_idx2"]);
		Assert.Equal(Me.ToString(), (string)Sent("BestPVPHeroSet")["auth_idx"]);
	}

	[Fact]
	public void ArenaChallengeRowsButtonStartsTheBattleWithItsRival()
	{
		// My record (three heroes, no cool time) and two rivals: auth, rank, level, nickname, vip, guild, emblem.
		var reply = WithMember("AsyncBestPvpInfo", new[] { Me.ToString(), "30", "40", "24", "12", "3", "0", "0", "1000", "1", "900" },
			new[] { Me.ToString(), "30", "40", "24", "12", "3", "0", "0", "1000", "2", "800" }, new[] { Me.ToString(), "30", "40", "24", "12", "3", "0", "0", "1000", "3", "700" });
		Server.AddRows(reply, "AsyncBestPvpChallengeList", new[] { "5001", "20", "15", "Rival-A", "1", "", "0", "0", "0" }, new[] { "5002", "22", "14", "Rival-B", "0", "", "0", "0", "0" });
		Reply("BestPVPChallengeList", reply);
		Call(done => ServerControl._RealServer.BestPVPChallengeList(done));
		GameData._PVPInfo = new PacketModel.PvpInfoList { max_play_count = 5 };
		GameData._Instance.ClearAllTable();
		GameData._Instance.LoadTable("PvpBestHeroMatchRule");
		GameData._Instance.LoadTable("BestPVP_Reward");

		// The lobby as its prefab gives it, with an arena row as the challenge grid's row prefab.
		UIPopPvpArenaLobby lobby = Screen<UIPopPvpArenaLobby>();
		lobby._challengePrefab = Screen<UIArenaGridModel>().gameObject;
		Pump(() => lobby._challengeGrid.GetComponentsInChildren<UIArenaGridModel>().Length == 2);
		UIArenaGridModel row = lobby._challengeGrid.GetComponentsInChildren<UIArenaGridModel>().Single(r => r._nickName.text == "Rival-B");
		row.BtnChallenge();
		Pump(() => _server.Log.Any(l => l.StartsWith("POST BestPVPHeroBattleStart ")));

		Assert.Equal(5002, (long)Sent("BestPVPHeroBattleStart")["enemy_auth_idx"]);
		Assert.Equal(22, (int)Sent("BestPVPHeroBattleStart")["enemy_user_rank"]);
		Assert.Equal(24, (int)Sent("BestPVPHeroBattleStart")["user_rank"]);
	}

	[Fact]
	public void PvpInfoListsTheModesAndTheirPlayCounts()
	{
		Reply("PvPInfo", WithMember("PvpInfoList", new[] { "530", "0", "2000000000", "5", "1", "0", "5", "0", "0", "1" }, new[] { "540", "0", "2000000000", "2", "1", "0", "5", "0", "0", "1" }));

		Call(done => ServerControl._RealServer.PVPInfo(eBattleModeType.Warrior_Hall_Main, done));

		var pvp = QueryData._Pvp;
		Assert.Equal(new[] { 530, 540 }, pvp._pvpInfoList.Select(p => p.Pvp_Type_Idx));
		Assert.False(pvp.IsEnoughCount(pvp.FindPvpInfo(530)));
		Assert.True(pvp.IsEnoughCount(pvp.FindPvpInfo(540)));
		Assert.Equal((int)eBattleModeType.Warrior_Hall_Main, (int)Sent("PvPInfo")["pvp_type"]);
	}

	[Fact]
	public void FriendPvpListFillsTheInviteList()
	{
		Reply("FriendPVPList", Server.Rows("FriendPvpList",
			new[] { "77", "1", "1", "0", "25", "ally", "10", "0", "pub", "", "0", "0", "0", "1", "3", "1200" }));

		Call(done => ServerControl._RealServer.FriendPVPList(done));

		var friend = QueryData._Pvp._pvpInviteFriendPlayerList.Single();
		Assert.Equal("ally", friend.nickname);
		Assert.Equal(3, friend.teammatch_now_rank_grade);
		Assert.Equal(Me.ToString(), (string)Sent("FriendPVPList")["auth_idx"]);
	}

	[Fact]
	public void LeagueBeforeSeasonTopRankKeepsTheTopRanksAndMyLastSeason()
	{
		// Top rows: server, auth, rank, nickname, guild, hero, tier, rp, level, vip; mine: .. before_season_rank (12).
		Reply("BeforeSeasonTopRank", Server.AddRows(Server.Rows("PvpLeagueBeforeSeasonTopRank", new[] { "1", "77", "1", "ace", "", "10", "5", "2400", "40", "3" }),
			"PvpLeagueUserInfo", new[] { "1", Me.ToString(), "3", "1500", "0", "4", "10", "5", "15", "12", "3", "1600", "20", "8", "6", "400" }));

		// PVPInviteLobbyLeagueMatch.OnClickSeasonRanking: the player's auth and server.
		Call(done => ServerControl._RealServer.BeforeSeasonTopRank(QueryData._HeroInfo._MemberInfo.auth_idx, QueryData._HeroInfo._MemberInfo.server_idx, done));

		Assert.Equal(Me, (long)Sent("BeforeSeasonTopRank")["auth_idx"]);
		Assert.Equal("ace", QueryData._Pvp._leagueBeforeSeasonTopRank.Single().nickname);
		Assert.Equal(12, QueryData._Pvp._pvpLeagueBeforeMineInfo.before_season_rank);
	}

	[Fact]
	public void LeagueRankingRewardReceiveTakesThePointsOfTheReward()
	{
		Reply("PvPLeagueSeasonReward", Server.Rows("MemberInfo", Member(hrPoint: 500)));

		// UIPvpSeasonRewardPopup.OnClickRecive: the top menu then shows the player's hr_point.
		Call(done => ServerControl._RealServer.LeagueRankingRewardReceive(done));

		Assert.Equal(Me.ToString(), (string)Sent("PvPLeagueSeasonReward")["auth_idx"]);
		Assert.Equal(500, QueryData._HeroInfo._MemberInfo.hr_point);
	}

	[Fact]
	public void DeathMatchRankingDropsPlayersWithoutPointsAndOrdersByRank()
	{
		Reply("RankingInfo", Server.AddRows(Server.Rows("TopRanking",
			new[] { "1", "71", "third", "30", "1", "0", "0", "0", "", "900", "1100", "0", "10", "0", "5", "1", "0", "3" },
			new[] { "1", "72", "idle", "30", "1", "0", "0", "0", "", "900", "0", "0", "10", "0", "5", "1", "0", "2" },
			new[] { "1", "73", "first", "30", "1", "0", "0", "0", "", "0", "1500", "0", "10", "0", "5", "1", "0", "1" }),
			"DeathMatchPvpUserInfo", new[] { "1", Me.ToString(), "1000", "4", "2", "6", "20", "8", "60", "100", "0", "1" }));

		Call(done => ServerControl._AuthServer.PVPRankingInfo(done, eNetworkPvpType.BP));

		// Death match ranks on bp: "idle" has tag-match points only.
		Assert.Equal(new[] { "first", "third" }, QueryData._Pvp._rankList.Select(r => r.nickname));
		Assert.Equal("BP", (string)Sent("RankingInfo")["pvp_type"]);
	}

	[Fact]
	public void DeathMatchLobbysRankingTabShowsEachPlayersBp()
	{
		// The lobby opens on one player's ranking; the ranking tab then fetches two: bp 1500 and 1200, rp 700 and 0.
		string[] ace = { "1", "71", "ace", "30", "1", "0", "0", "0", "", "0", "1500", "700", "10", "0", "5", "1", "0", "1" }, mine = { "1", Me.ToString(), "1200", "4", "2", "6", "20", "2", "60", "100", "0", "1" };
		Reply("RankingInfo", Server.AddRows(Server.Rows("TopRanking", ace), "DeathMatchPvpUserInfo", mine));
		Call(done => ServerControl._AuthServer.PVPRankingInfo(done, eNetworkPvpType.BP));
		QueryData._Pvp._pvpInfoList.Add(new PacketModel.PvpInfoList { Pvp_Type_Idx = 530, pvp_active = 1 });
		Singleton<GameServerChannelManager>._Instance._channeles = new List<GameServerChannel> { Singleton<GameServerChannelManager>._Instance._SelectChannel };
		GameData._Instance.ClearAllTable();
		GameData._Instance.LoadTable("PVPWRankingReward");
		// The lobby's ranking grid and its rows, as the Player gives them.
		foreach (System.Type type in new[] { typeof(MatchLobbyMain), typeof(MatchLobbyObject) })
			UnityEngine.GameObject.PrefabContent[type] = Player.PrefabContent[type];
		MatchLobbyMain main = Screen<MatchLobbyMain>();
		// As MatchLobbyMain.Setup opens a death match lobby.
		main._death.LinkObjectRankingGrid(main._rankingGrid);
		main._death.Setup(eBattleModeType.Arena_DeathMatch, 5, 3, QueryData._Pvp._pvpUserInfo, 530);
		Reply("RankingInfo", Server.AddRows(Server.Rows("TopRanking", ace, new[] { "1", Me.ToString(), "tester", "10", "1", "0", "0", "0", "", "0", "1200", "0", "10", "0", "5", "1", "0", "2" }), "DeathMatchPvpUserInfo", mine));

		main._death.TabRanking();
		MatchLobbyObject[] Rows() => main._rankingGrid.GetComponentsInChildren<MatchLobbyObject>();
		Pump(() => Rows().Length == 2);
		UnityEngine.GameObject.PrefabContent.Clear();

		Assert.Equal(new[] { "1,500", "1,200" }, Rows().Select(r => r._point.text));
	}

	[Fact]
	public void DeathMatchLobbysRewardChartListsTheDeathMatchRows()
	{
		// The reward table's groups: 1 tag match, 2 death match (and every other mode).
		var rows = new[] { 1, 2, 2 }.Select((group, i) => new Model.Pvp_WRanking_Reward { WRRwd_Idx = i + 1, WRRwd_PvP_Idx = group, Rank_Cnd_Type_Idx = 1, Rank_Cnd_Value_Min = 1, Rank_Cnd_Value_Max = 10 }).ToList();
		string file = TableTests.WriteTable("Pvp_WRanking_Reward", new Model.Pvp_WRanking_RewardList { DataList = rows });
		GameData._Instance.ClearAllTable();
		GameData._Instance.LoadTable("PVPWRankingReward");
		System.IO.File.Delete(file);

		// The lobby's reward button opens the chart with these rows (none: a "no reward" notice instead).
		Assert.Equal(new[] { 2, 3 }, GameData.GetTable<DataTable.PVPWRankingReward>().GetRewardListInfo(eBattleModeType.Arena_DeathMatch).Select(r => r.WRRwd_Idx));
	}

	[Fact]
	public void DeathMatchFoundAfterTheQuickMatchLoadsTheMatchScene()
	{
		UIBattleInfoPvp._PvPModeIndex = eBattleModeType.Arena_DeathMatch;
		UIBattleInfoPvp._mapIndex = 7;
		// The map of the match (its name shows in the hero selection).
		string file = TableTests.WriteTable("Pvp_MapInfo", new Model.Pvp_MapInfoList { DataList = new List<Model.Pvp_MapInfo> { new Model.Pvp_MapInfo { Map_Index = 7, Map_Name_String = "map_death", Pvp_Type_Idx = 530, Pvp_Mod_Idx = 530 } } });
		GameData._Instance.ClearAllTable();
		GameData._Instance.LoadTable("Pvp_MapInfo");
		System.IO.File.Delete(file);
		// The ready check's player slots, the hero selection's team slots, sort tabs and skill icons, as the Player gives them.
		foreach (System.Type type in new[] { typeof(UIPVPMatchReady), typeof(UIPopSeleHeroComponent), typeof(UIPvpMatchHeroSelecter), typeof(UIPvpMatch_HeroInfo) })
			UnityEngine.GameObject.PrefabContent[type] = Player.PrefabContent[type];
		var networker = new PVPNetworkDeath();
		networker.Setup(() => { }, true);

		// The quick match's answer brings the found match: the player's team info and the ready check, whose ready
		// brings the hero selection; its ready (three heroes) brings the room's information and the game's start.
		Pump(() => UnityEngine.Object.FindObjectOfType<UIPVPMatchReady>() != null);
		UnityEngine.Object.FindObjectOfType<UIPVPMatchReady>().OnClickReady();
		Pump(() => UnityEngine.Object.FindObjectOfType<UIPvpMatchHeroSelectLobbyManager>() != null);
		SingletonMono<NetWorker>.Instance.CQ_Ready(1, 9001, 9002, 9003, 0, 0, 0);	// the hero selection's ready (SetReady) with three heroes
		Pump(() => SingletonMono<SceneLoader>.Instance.GetTargetScene() == eBLSceneName.DeathMatchScene);
		float playTime = UIBattleInfoPvp._PvPGameTime;
		networker.CloseNet();
		UnityEngine.FrameLoop.Step();
		UIBattleInfoPvp._PvPModeIndex = default;
		UIBattleInfoPvp._mapIndex = 0;
		UnityEngine.GameObject.PrefabContent.Clear();

		Assert.Equal(Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Blue, Match._MyTeamColor);
		Assert.Equal(60000f, playTime);
	}

	/// <summary>A match of a tenth of a second's play (the stand-in's setting) in the mode and map given; the map's table, the balance
	/// values (the match client keeps its reconnect interval there) and the quests the result checks (one daily quest of another
	/// clear type, no tutorial); the prefabs' content as the Player gives it.</summary>
	void SetupMatch(eBattleModeType mode, Model.Pvp_MapInfo map)
	{
		_server.PvpPlayTime = 100;
		UIBattleInfoPvp._PvPModeIndex = mode;
		UIBattleInfoPvp._mapIndex = map.Map_Index;
		string[] files =
		{
			TableTests.WriteTable("Pvp_MapInfo", new Model.Pvp_MapInfoList { DataList = new List<Model.Pvp_MapInfo> { map } }),
			TableTests.WriteTable("Balance_Table", new Model.Balance_TableList { DataList = new List<Model.Balance_Table> { new Model.Balance_Table { ValueKey = DataForm.Balance.Reconnecting_Interval, Value = 3 } } }),
			TableTests.WriteTable("Quest_Base", new Model.Quest_BaseList { DataList = new List<Model.Quest_Base> { new Model.Quest_Base { Quest_Idx = 1, Quest_Tab_Idx = (int)eQuestTabType.Daily } } }),
			TableTests.WriteTable("Quest_Clear_Type", new Model.Quest_Clear_TypeList { DataList = new List<Model.Quest_Clear_Type>() }),
			TableTests.WriteTable("Tutorial_Base", new Model.Tutorial_BaseList { DataList = new List<Model.Tutorial_Base>() }),
		};
		GameData._Instance.ClearAllTable();
		foreach (string table in new[] { "Pvp_MapInfo", "Balance", "Quest_Base", "Quest_Clear_Type", "Tutorial_Base" })
			GameData._Instance.LoadTable(table);
		foreach (string file in files)
			System.IO.File.Delete(file);
		foreach (KeyValuePair<System.Type, System.Action<UnityEngine.Component>> content in Player.PrefabContent)
			UnityEngine.GameObject.PrefabContent[content.Key] = content.Value;
	}

	[Fact]
	public void DeathMatchEndBringsTheResultScreenOfThePeersResult()
	{
		// A room of a tenth of a second's play (the stand-in's setting): its result comes that long after the start banner.
		SetupMatch(eBattleModeType.Arena_DeathMatch, new Model.Pvp_MapInfo { Map_Index = 7, Map_Name_String = "map_death", Pvp_Type_Idx = 530, Pvp_Mod_Idx = 530 });
		var networker = new PVPNetworkDeath();
		networker.Setup(() => { }, true);
		ResultData result = null;
		SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnResult, o => result = (ResultData)o);
		Pump(() => UnityEngine.Object.FindObjectOfType<UIPVPMatchReady>() != null);
		UnityEngine.Object.FindObjectOfType<UIPVPMatchReady>().OnClickReady();
		Pump(() => UnityEngine.Object.FindObjectOfType<UIPvpMatchHeroSelectLobbyManager>() != null);
		SingletonMono<NetWorker>.Instance.CQ_Ready(1, 9001, 9002, 9003, 0, 0, 0);
		Pump(() => SingletonMono<SceneLoader>.Instance.GetTargetScene() == eBLSceneName.DeathMatchScene);

		// The start banner's end (UIBattleInfoPvp's animStartEvt); the peer's result packet then ends the match, and the
		// finish banner's end hands the result to the result scene's root (UIBattleInfoPvp.LoadBattleResultScene).
		SingletonMono<NetWorker>.Instance.CN_StartAnimationFinsh();
		Pump(() => result != null);
		UIPopPvPResult.Setup(result);
		UIPopPvPResult screen = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("PVPResult"))).GetComponent<UIPopPvPResult>();
		Pump(() => screen.GetComponentsInChildren<PVPResultGridModelDeath>().Length > 0);
		PVPResultUIModelDeath death = screen._offsetDeath.GetComponent<PVPResultUIModelDeath>();
		PVPResultGridModelDeath row = screen.GetComponentsInChildren<PVPResultGridModelDeath>().Single();
		networker.CloseNet();
		UnityEngine.FrameLoop.Step();
		UIBattleInfoPvp._PvPModeIndex = default;
		UIBattleInfoPvp._mapIndex = 0;
		UnityEngine.GameObject.PrefabContent.Clear();

		// The peer's one user (the player, uID 1) placed first of the room, with no kill or death.
		Assert.Equal(eBattleModeType.Arena_DeathMatch, result.pvpMode);
		Assert.Equal("1", death._playRanking.text);
		Assert.Equal(new[] { "1", "0", "0" }, new[] { row._rankingNumber.text, row._kill.text, row._death.text });
	}

	[Fact]
	public void TeamMatchEndBringsTheTeamResultScreenOfThePeersResult()
	{
		// A registered team's room (the invite lobby's free match) of a tenth of a second's play.
		SetupMatch(eBattleModeType.Warrior_Hall_FreeMatch_AttDef, new Model.Pvp_MapInfo { Map_Index = 6501, Map_Name_String = "map_team", Pvp_Type_Idx = 650, Pvp_Mod_Idx = 651 });
		System.IO.File.Delete(TableTests.WriteTable("Pvp_TeamMatch_Rule", new Model.Pvp_TeamMatch_RuleList { DataList = new List<Model.Pvp_TeamMatch_Rule>() }));
		GameData._Instance.LoadTable("PvpTeamMatchRule");
		var networker = new PVPNetworkFreeMatch();
		networker.Setup(() => { }, true);
		ResultData result = null;
		SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnResult, o => result = (ResultData)o);
		Pump(() => _server.Log.Contains(string.Format("pvp 0x{0:X8} ", Share.Packet.NGame.NBattle.NLobby.CQ_RegistTeam.dwCode)));
		// The invite lobby's match start: its waiting popup and the room master's matching start.
		Screen<UIPopPvpMatchWaiting>().Setup(networker, () => { }, false, 0);
		networker.CQ_MatchingStart();
		Pump(() => UnityEngine.Object.FindObjectOfType<UIPVPMatchReady>() != null);
		UnityEngine.Object.FindObjectOfType<UIPVPMatchReady>().OnClickReady();
		Pump(() => UnityEngine.Object.FindObjectOfType<UIPvpMatchHeroSelectLobbyManager>() != null);
		SingletonMono<NetWorker>.Instance.CQ_Ready(1, 9001, 9002, 9003, 0, 0, 0);
		Pump(() => SingletonMono<SceneLoader>.Instance.GetTargetScene() == eBLSceneName.MobaScene);

		// The start banner's end; the peer's team match result (SN_ResultTeamMatch) ends the match and goes to the result scene.
		SingletonMono<NetWorker>.Instance.CN_StartAnimationFinsh();
		Pump(() => result != null);
		UIPopPvPResult.Setup(result);
		UIPopPvPResult screen = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("PVPResult"))).GetComponent<UIPopPvPResult>();
		Pump(() => screen.GetComponentsInChildren<PVPResultModeTeam>().Length > 0);
		PVPResultUIModelTeam team = screen._offsetTeam.GetComponent<PVPResultUIModelTeam>();
		PVPResultModeTeam row = screen.GetComponentsInChildren<PVPResultModeTeam>().Single();
		SingletonMono<NetWorker>.Release();	// as the match scene's end does (PVPScene.OnDestroy); the result closed the connection
		UnityEngine.FrameLoop.Step();
		UIBattleInfoPvp._PvPModeIndex = default;
		UIBattleInfoPvp._mapIndex = 0;
		UnityEngine.GameObject.PrefabContent.Clear();

		// The peer's one user (the player, uID 1, the MVP) in the first blue row, and blue the winning team.
		Assert.Equal(eBattleModeType.Warrior_Hall_FreeMatch_AttDef, result.pvpMode);
		Assert.Same(team._userInfoOffsetList[0]._offset, row.transform.parent.gameObject);
		Assert.True(row._isMine.activeSelf && row._MVP.activeSelf);
		Assert.Equal(new[] { true, false }, team._winTeamList.Select(w => w._offset.activeSelf));
	}

	[Fact]
	public void DeathMatchJoinAsksForAQuickMatchOfTheModeAndMapAndTakesTheAnswer()
	{
		UIBattleInfoPvp._PvPModeIndex = eBattleModeType.Arena_DeathMatch;
		UIBattleInfoPvp._mapIndex = 7;
		var networker = new PVPNetworkDeath();
		networker.Setup(() => { }, true);
		bool matching = false;
		SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnQuickMatching, o => matching = true);
		Pump(() => matching);
		networker.CloseNet();
		UnityEngine.FrameLoop.Step();	// the released NetWorker goes at the end of the frame
		UIBattleInfoPvp._PvPModeIndex = default;
		UIBattleInfoPvp._mapIndex = 0;

		// ConnectHandler logged in with the player's auth index (no inviting caller: 0); SA_Join (no error) opened the
		// waiting popup and sent CQ_QuickMatching with the mode and map (the found match then closes the waiting popup).
		Assert.Contains(_server.Log, line => line.EndsWith("auth " + Me));
		string quick = string.Format("pvp 0x{0:X8} type {1} map 7", Share.Packet.NGame.NBattle.NLobby.CQ_QuickMatching.dwCode, (int)eBattleModeType.Arena_DeathMatch);
		Assert.Contains(quick, _server.Log);
	}

	[Fact]
	public void DeathMatchWeeklyRewardAsksForTheRewardOfThePlayersLastGrade()
	{
		// MatchLobbyBase.SetupWeeklyReward: the popup (its reward item as the Player gives it) of a death match week that
		// ended in grade 4.
		UnityEngine.GameObject.PrefabContent[typeof(MatchWeeklyReward)] = Player.PrefabContent[typeof(MatchWeeklyReward)];
		Screen<MatchWeeklyReward>().Setup(eBattleModeType.Arena_DeathMatch, 0, 3, 10f, 4, "death");
		UnityEngine.GameObject.PrefabContent.Clear();
		Pump(() => _server.Log.Any(l => l.StartsWith("POST RankingReward ")));

		Assert.Equal(4, (int)Sent("RankingReward")["grade_level"]);
	}
}
