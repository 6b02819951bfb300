using System;
using System.Linq;
using Network;
using Xunit;

// The guild jobs: the game's RealServer calls against the server stand-in, and what QueryData._Guild makes of the reply.
public class GuildTests : ServerTestBase
{
	const long Me = 4242;

	public GuildTests()
	{
		QueryData.ResetAllQueryData();
		// Logged in: the member info the login gave, as the replies' MemberInfo row repeats it.
		QueryData._HeroInfo._MemberInfo = new PacketModel.MemberInfo { auth_idx = Me, nickname = "me", level = 30, gold = 1000, gem = 10, stamina = 50 };
	}

	// Every guild reply carries the player's MemberInfo row (GuildSystem.SetParser reads it).
	static System.Text.Json.Nodes.JsonObject Reply(string model, params string[][] rows)
	{
		var reply = GameServer.Server.Rows(model, rows);
		return GameServer.Server.AddRows(reply, "MemberInfo", new[] { "1", "pub", "1", Me.ToString(), "0", "0", "0", "0", "me", "0", "30", "0", "1000", "10", "50", "0", "0", "0", "0", "0", "0", "0", "0", "0", "0", "0" });
	}

	static string[] GuildRow(string guildNo, int level)
	{
		return new[] { guildNo, "Knights", "me", level.ToString(), "1", "1", "1", "2", "3", "notice", "intro", "1", "20200101", "30" };
	}

	T Call<T>(Action<Action<string>> call, Func<T> read)
	{
		bool done = false;
		call(result => done = true);
		Pump(() => done);
		return read();
	}

	[Fact]
	public void GuildCreateSendsTheChosenNameAndEmblemAndJoinsTheNewGuild()
	{
		_server.Functions["GuildCreate"] = request => GameServer.Server.AddRows(Reply("GuildInfoList", GuildRow("G100", 1)), "GuildMemberInfoList", new[] { "G100", "1", Me.ToString(), "0", "me", "0", "30", "0", "0" });

		bool have = Call(done => ServerControl._RealServer.GuildCreate(done, "Knights", 1, 0, 3, 4, 5), () => QueryData._Guild.HaveGuild());

		Assert.True(have);
		Assert.Equal(1, QueryData._Guild.GetMyMemberInfo().permission_idx);
		Assert.Equal("Knights", (string)Sent("GuildCreate")["guild_name"]);
		Assert.Equal(4, (int)Sent("GuildCreate")["emblem_idx"]);
	}

	[Fact]
	public void GuildLobbyInfoLoadsTheMembersAndTheEventNotices()
	{
		_server.Functions["GuildLobbyInfo"] = request =>
		{
			var reply = Reply("GuildInfoList", GuildRow((string)request.Json["guild_no"], 2));
			GameServer.Server.AddRows(reply, "GuildMemberInfoListForLobby", new[] { "G100", "1", Me.ToString(), "me", "0", "30" }, new[] { "G100", "3", "77", "you", "0", "20" });
			GameServer.Server.AddRows(reply, "GuildBanquetNoti", new[] { "1" });
			return GameServer.Server.AddRows(reply, "GuildJoinRequestNoti", new[] { "2" });
		};

		var guild = Call(done => ServerControl._RealServer.GuildLobbyInfo(done, "G100"), () => QueryData._Guild);

		Assert.Equal("G100", guild._guildInfo.guild_no);
		Assert.Equal(new[] { "me", "you" }, guild._guildMemberInfoListForLobbyList.Select(m => m.nickname));
		Assert.Equal(1, guild._guildBanquetNoti.banquet_noti);
		Assert.NotNull(guild._guildPositionBonusNoti);
	}

	[Fact]
	public void GuildMemberDonationKeepsThePreviousGuildLevelForTheLevelUpCheck()
	{
		_server.Functions["GuildInfo"] = request => Reply("GuildInfoList", GuildRow("G100", 1));
		_server.Functions["GuildMemberDonation"] = request => GameServer.Server.AddRows(Reply("GuildInfoList", GuildRow("G100", 2)), "GuildMemberDonationCheck", new[] { "2", "1" });
		Call(done => ServerControl._RealServer.GuildInfo(done), () => 0);

		var guild = Call(done => ServerControl._RealServer.GuildMemberDonation(done, "G100", 2), () => QueryData._Guild);

		Assert.Equal(1, guild._oldGuildInfo.level);
		Assert.Equal(2, guild._guildInfo.level);
		Assert.Equal(1, guild._guildMemberDonationCheckList.Single(d => d.donation_idx == 2).donation_cnt);
		Assert.Equal(2, (int)Sent("GuildMemberDonation")["donation_idx"]);
	}

	[Fact]
	public void GuildBanquetRewardReadsTheBanquetState()
	{
		_server.Functions["GuildBanquetGetReward"] = request => Reply("GuildBanquetCheck", new[] { "1", "3", "1500", "600", "0" });

		var banquet = Call(done => ServerControl._RealServer.GuildBanquetGetReward(done, "G100"), () => QueryData._Guild._guildBanqueCheck);

		Assert.Equal(3, banquet.banquet_level);
		Assert.Equal(1500, banquet.guild_daily_contribution);
		Assert.Equal(0, banquet.rewardcheck);
		Assert.Equal("G100", (string)Sent("GuildBanquetGetReward")["guild_no"]);
	}

	[Fact]
	public void GuildBonusScrambleGetReadsTheListAndTheDailyCount()
	{
		_server.Functions["GuildBonusScrambleGet"] = request =>
		{
			var reply = Reply("GuildBonusScrambleList", new[] { "5", "2", "300", "4", "3600", "1", "boss" });
			GameServer.Server.AddRows(reply, "GuildBonusUserScrambleCount", new[] { "3" });
			return GameServer.Server.AddRows(reply, "GuildBonusUserScrambleGetInfo", new[] { "9020", "1", "75" });
		};

		var guild = Call(done => ServerControl._RealServer.GuildBonusScrambleGet(done, "G100", 5, 2), () => QueryData._Guild);

		Assert.Equal(300, guild._guildBonusScrambleList.Single().bonus_remain_value);
		Assert.Equal(3, guild._guildBonusScramebleCount.user_scramble_count);
		Assert.Equal(75, guild._guildBonusScramebleGetInfo.bonus_item_value);
		Assert.Equal(5, (int)Sent("GuildBonusScrambleGet")["scramble_idx"]);
	}

	[Fact]
	public void GuildBossLobbyFindsMyDamageRankAndToday()
	{
		_server.Functions["GuildBossLobbyInfo"] = request =>
		{
			var reply = Reply("GuildBossList", new[] { "11", "20240101", "20240107", "101", "3", "1", "2", "500", "1000", "1", "4", "3600" });
			GameServer.Server.AddRows(reply, "GuildBossDateInfo", new[] { "20240103", "3600", "20240101", "20240107", "3" });
			GameServer.Server.AddRows(reply, "GuildBossUserInfo", new[] { "1", "0", "2" });
			return GameServer.Server.AddRows(reply, "GuildBossDamageRank", new[] { "3", "77", "0", "you", "0", "20", "9000", "1" }, new[] { "3", Me.ToString(), "0", "me", "0", "30", "4000", "2" });
		};

		var guild = Call(done => ServerControl._RealServer.GuildBossLobbyInfo(done, "G100"), () => QueryData._Guild);

		Assert.Equal(2, guild._guildBossMyRank.rank);
		Assert.Equal(eGuildMoment.Today, guild.GetGuildBossMoment(3));
		Assert.Equal(eGuildMoment.Past, guild.GetGuildBossMoment(2));
		Assert.Equal(500, guild.GetGuildBossByDayIdx(3).now_hp);
	}

	[Fact]
	public void GuildArenaInfoSetsUpBothTeamsHeroes()
	{
		_server.Functions["GuildArenaInfo"] = request =>
		{
			var reply = Reply("GuildArenaInfo", new[] { "2", "1", "0", "0" });
			GameServer.Server.AddRows(reply, "GuildArenaHero", new[] { "1", "10", "500", "800", "20", "0" });
			return GameServer.Server.AddRows(reply, "GuildArenaEnemyHero", new[] { "2", "20", "5", "30", "1", "600", "0", "0" }, new[] { "3", "21", "5", "30", "1", "600", "450", "10" });
		};

		var guild = Call(done => ServerControl._RealServer.GuildArena_SurvivalInfo(done, "G100"), () => QueryData._Guild);

		Assert.Equal(2, guild._guildArenaInfo.challenge_cnt);
		Assert.Equal(800, guild.FindHeroInfo(10)._hp);
		Assert.True(guild.IsDeadEnemy(20));
		Assert.False(guild.IsDeadEnemy(21));
		Assert.Equal(450f, guild.FindEnemyHpInfo(21));
	}

	[Fact]
	public void ManagementRightsFollowMyGradeInTheMemberList()
	{
		// The rank table as the game loads it (ZeroFormatter file under its encrypted name; see TableTests).
		ZeroFormatter.ZeroFormatterInitializer.Register();
		string keyFile = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "AppConfig", "BaseCryptKey.txt");
		System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(keyFile));
		if (BLUtils.GetBLBaseCryptKey() == string.Empty)
			System.IO.File.WriteAllText(keyFile, "0123456789abcdef0123456789abcdef");
		System.IO.Directory.CreateDirectory(BLUtils.GetGameDataSavePath());
		var ranks = new Model.Guild_Member_PositionList { DataList = new System.Collections.Generic.List<Model.Guild_Member_Position>
		{
			new Model.Guild_Member_Position { Permission_Idx = (int)eGuildMemberGrade.master, Invite = 1, approval = 1, Dissolution = 1 },
			new Model.Guild_Member_Position { Permission_Idx = (int)eGuildMemberGrade.elite, Invite = 1, approval = 2 },
		} };
		System.IO.File.WriteAllBytes(System.IO.Path.Combine(BLUtils.GetGameDataSavePath(), BLCrypto.EncryptAESFileName("Guild_Member_Position.bin", BLUtils.GetBLBaseCryptKey())), ZeroFormatter.ZeroFormatterSerializer.Serialize(ranks));
		GameData._Instance.ClearAllTable();
		GameData._Instance.LoadTable("Guild_Member_Position");
		_server.Functions["GuildManagementInfo"] = request => GameServer.Server.AddRows(Reply("GuildInfoList", GuildRow("G100", 1)), "GuildMemberInfoList",
			new[] { "G100", "1", "77", "0", "boss", "0", "40", "0", "0" }, new[] { "G100", ((int)eGuildMemberGrade.elite).ToString(), Me.ToString(), "0", "me", "0", "30", "0", "0" });

		var me = Call(done => ServerControl._RealServer.GuildManagementInfo(done, "G100"), () => (eGuildMemberGrade)QueryData._Guild.GetMyMemberInfo().permission_idx);

		var table = GameData.GetTable<DataTable.Guild_Member_Position>();
		Assert.True(table.HavePermission(eGuildPermissionType.Invite, me));
		Assert.False(table.HavePermission(eGuildPermissionType.approval, me));
		Assert.False(table.HavePermission(eGuildPermissionType.Dissolution, me));
		Assert.True(table.HavePermission(eGuildPermissionType.Dissolution, eGuildMemberGrade.master));
		Assert.True(table.HavePermission(eGuildPermissionType.AllAllow, me));
		GameData._Instance.ClearAllTable();
	}
}
