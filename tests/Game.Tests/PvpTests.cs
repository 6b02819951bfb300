using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Network;
using PVP;
using Xunit;

// The PVP jobs: the game's RealServer/AuthServer calls and its TCP match client against the server stand-in,
// and what QueryData._Pvp / _BestHeroInfo make of the replies.
public class PvpTests : ServerTestBase
{
	const long Me = 4242;

	public PvpTests()
	{
		QueryData.ResetAllQueryData();
		QueryData._Pvp = new QueryForm.Pvp();
		// Logged in on a channel whose PVP server is the stand-in; the member info the login gave.
		Singleton<GameServerChannelManager>._Instance._SelectChannel = new GameServerChannel { server_idx = 1, pvp_socket_ip = "127.0.0.1", pvp_socket_port = _server.PvpPort.ToString() };
		QueryData._HeroInfo._MemberInfo = new PacketModel.MemberInfo { server_idx = 1, auth_idx = Me, nickname = "me", level = 30, gold = 1000, gem = 10, stamina = 50 };
	}

	// A reply with the player's MemberInfo row (the handlers refresh the member info from it).
	static JsonObject Reply(string model, params string[][] rows)
	{
		var reply = GameServer.Server.Rows(model, rows);
		return GameServer.Server.AddRows(reply, "MemberInfo", new[] { "1", "pub", "1", Me.ToString(), "0", "0", "0", "0", "me", "0", "30", "0", "1000", "10", "50", "0", "0", "0", "0", "0", "0", "0", "0", "0", "0", "0" });
	}

	[Fact]
	public void ArenaHeroSetSavesTheTeamAndListsChallengersByRank()
	{
		_server.Functions["BestPVPHeroSet"] = request =>
		{
			var reply = Reply("AsyncBestPvpInfo", new[] { Me.ToString(), "9", "9", "8", "8", "1", "0", "0", "100", "10", "500" }, new[] { Me.ToString(), "9", "9", "8", "8", "1", "0", "0", "100", "11", "400" });
			GameServer.Server.AddRows(reply, "AsyncBestPvpChallengeList", new[] { "70", "7", "20", "far", "0", "", "0", "0", "0" }, new[] { "50", "5", "20", "near", "0", "", "0", "0", "0" });
			return GameServer.Server.AddRows(reply, "AsyncBestPvpChallengeHeroList", new[] { "50", "12", "300", "20" }, new[] { "70", "13", "300", "20" }, new[] { "50", "14", "300", "20" });
		};

		Call(done => ServerControl._RealServer.BestPVPHeroSet(new List<eUnitName> { (eUnitName)10, (eUnitName)11 }, done));

		var arena = QueryData._BestHeroInfo;
		Assert.Equal(new[] { 10, 11 }, arena._myInfo._heroes);
		Assert.Equal(new[] { "near", "far" }, arena._challengeList.Select(c => c._info.nickname));
		Assert.Equal(new[] { 12, 14 }, arena._challengeList[0]._heroes.Select(h => h.hero_idx));
		Assert.Equal(11, (int)Sent("BestPVPHeroSet")["hero_idx2"]);
		Assert.Equal(Me.ToString(), (string)Sent("BestPVPHeroSet")["auth_idx"]);
	}

	[Fact]
	public void PvpInfoListsTheModesAndTheirPlayCounts()
	{
		_server.Functions["PvPInfo"] = request => Reply("PvpInfoList", new[] { "530", "0", "2000000000", "5", "1", "0", "5", "0", "0", "1" }, new[] { "540", "0", "2000000000", "2", "1", "0", "5", "0", "0", "1" });

		Call(done => ServerControl._RealServer.PVPInfo(eBattleModeType.Warrior_Hall_Main, done));

		var pvp = QueryData._Pvp;
		Assert.Equal(new[] { 530, 540 }, pvp._pvpInfoList.Select(p => p.Pvp_Type_Idx));
		Assert.False(pvp.IsEnoughCount(pvp.FindPvpInfo(530)));
		Assert.True(pvp.IsEnoughCount(pvp.FindPvpInfo(540)));
		Assert.Equal((int)eBattleModeType.Warrior_Hall_Main, (int)Sent("PvPInfo")["pvp_type"]);
	}

	[Fact]
	public void DeathMatchNetworkerLogsInWithThePlayersAuthAndJoinsTheGameServer()
	{
		bool loggedIn = false;
		var networker = new PVPNetworkDeath();
		networker.Setup(() => loggedIn = true, true);
		string join = string.Format("pvp 0x{0:X8}", (ushort)Share.Packet.NGame.NLocation.NIdentity.CQ_Join.dwCode);
		Pump(() => loggedIn && _server.Log.Any(line => line.StartsWith(join)));
		networker.CloseNet();

		// ConnectHandler logged in with the player's auth index (no inviting caller: 0).
		Assert.Contains(_server.Log, line => line.EndsWith("auth " + Me));
	}

	[Fact]
	public void FriendPvpListFillsTheInviteList()
	{
		_server.Functions["FriendPVPList"] = request => GameServer.Server.Rows("FriendPvpList",
			new[] { "77", "1", "1", "0", "25", "ally", "10", "0", "pub", "", "0", "0", "0", "1", "3", "1200" });

		Call(done => ServerControl._RealServer.FriendPVPList(done));

		var friend = QueryData._Pvp._pvpInviteFriendPlayerList.Single();
		Assert.Equal("ally", friend.nickname);
		Assert.Equal(3, friend.teammatch_now_rank_grade);
		Assert.Equal(Me.ToString(), (string)Sent("FriendPVPList")["auth_idx"]);
	}

	[Fact]
	public void DeathMatchRankingDropsPlayersWithoutPointsAndOrdersByRank()
	{
		_server.Functions["RankingInfo"] = request => GameServer.Server.AddRows(GameServer.Server.Rows("TopRanking",
			new[] { "1", "71", "third", "30", "1", "0", "0", "0", "", "900", "1100", "0", "10", "0", "5", "1", "0", "3" },
			new[] { "1", "72", "idle", "30", "1", "0", "0", "0", "", "900", "0", "0", "10", "0", "5", "1", "0", "2" },
			new[] { "1", "73", "first", "30", "1", "0", "0", "0", "", "0", "1500", "0", "10", "0", "5", "1", "0", "1" }),
			"DeathMatchPvpUserInfo", new[] { "1", Me.ToString(), "1000", "4", "2", "6", "20", "8", "60", "100", "0", "1" });

		Call(done => ServerControl._AuthServer.PVPRankingInfo(done, eNetworkPvpType.BP));

		// Death match ranks on bp: "idle" has tag-match points only.
		Assert.Equal(new[] { "first", "third" }, QueryData._Pvp._rankList.Select(r => r.nickname));
		Assert.Equal("BP", (string)Sent("RankingInfo")["pvp_type"]);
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

		// SA_Join (no error) opened the waiting popup and sent CQ_QuickMatching with the mode and map.
		string quick = string.Format("pvp 0x{0:X8} type {1} map 7", Share.Packet.NGame.NBattle.NLobby.CQ_QuickMatching.dwCode, (int)eBattleModeType.Arena_DeathMatch);
		Assert.Contains(quick, _server.Log);
		UIPopPvpMatchWaiting waiting = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3).GetComponentInChildren<UIPopPvpMatchWaiting>();
		Assert.NotNull(waiting);
		UnityEngine.Object.DestroyImmediate(waiting.gameObject);
	}
}
