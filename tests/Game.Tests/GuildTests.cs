using System.Collections.Generic;
using System.IO;
using System.Linq;
using Network;
using Xunit;
using Server = GameServer.Server;

// The guild jobs: the game's RealServer calls against the server stand-in, and what QueryData._Guild makes of the reply.
public class GuildTests : ServerTestBase
{
	/// <summary>
	/// The player's member number, put in a member row's third field so GetMyMemberInfo picks that
	/// row; rows with another number, such as 77, belong to other members.
	/// </summary>
	const long Me = 4242;

	// Logged in: every guild reply carries the player's MemberInfo row (GuildSystem.SetParser reads it).
	public GuildTests()
	{
		LogIn();
	}

	/// <summary>
	/// Only the guild number (first field) and level (fourth field) vary; the donation test reads
	/// the level back to tell the old guild state from the new.
	/// </summary>
	static string[] GuildRow(string guildNo, int level)
	{
		return new[] { guildNo, "Knights", "me", level.ToString(), "1", "1", "1", "2", "3", "notice", "intro", "1", "20200101", "30" };
	}

	[Fact]
	public void GuildCreateSendsTheChosenNameAndEmblemAndJoinsTheNewGuild()
	{
		// The member row gives Me permission 1 in its second field, which the permission assertion
		// below reads back.
		Reply("GuildCreate", Server.AddRows(WithMember("GuildInfoList", GuildRow("G100", 1)), "GuildMemberInfoList", new[] { "G100", "1", Me.ToString(), "0", "me", "0", "30", "0", "0" }));

		// Of the numeric arguments, the assertions pin only the fourth (4) as emblem_idx.
		Call(done => ServerControl._RealServer.GuildCreate(done, "Knights", 1, 0, 3, 4, 5));

		Assert.True(QueryData._Guild.HaveGuild());
		Assert.Equal(1, QueryData._Guild.GetMyMemberInfo().permission_idx);
		Assert.Equal("Knights", (string)Sent("GuildCreate")["guild_name"]);
		Assert.Equal(4, (int)Sent("GuildCreate")["emblem_idx"]);
	}

	// A guild list screen as its prefab gives it, opened; its rows draw each guild's emblem (color 1, mark 2, background 3).
	static T Open<T>() where T : GuildCreateBase
	{
		// The file must exist only while LoadTable reads it, so it is deleted right after loading,
		// and clearing first leaves Guild_Emblem as the only loaded table.
		string file = TableTests.WriteTable("Guild_Emblem", new Model.Guild_EmblemList { DataList = new List<Model.Guild_Emblem> {
			new Model.Guild_Emblem { Color_Idx = 1, Color_Code = "FFFFFF", Emblem_Idx = 2, Emblem_Resouce = "", Bg_Idx = 3, Bg_Resouce = "" } } });
		GameData._Instance.ClearAllTable();
		GameData._Instance.LoadTable("Guild_Emblem");
		File.Delete(file);
		T screen = Screen<T>();
		screen.Creat(null);
		return screen;
	}

	[Fact]
	public void GuildRecommendSearchShowsTheGuildFoundAndItsJoinButtonJoinsAtOnce()
	{
		// Guild rows: guild_no, name, leader, level, open, join type (1: at once), emblem, introduction, members, cap.
		Reply("GuildRecommendList", WithMember("GuildRecommandList", new[] { "G100", "Knights", "boss", "5", "1", "0", "1", "2", "3", "", "9", "30", "40" }));
		// The sixth field is the join type; "1" here makes Wolves joinable at once, while the
		// recommended Knights row has "0".
		Reply("GuildSearch", WithMember("GuildRecommandList", new[] { "G200", "Wolves", "boss", "3", "1", "1", "1", "2", "3", "", "5", "30", "40" }));
		Reply("GuildJoinDirect", WithMember("GuildInfoList", GuildRow("G200", 3)));
		GuildRecommend screen = Open<GuildRecommend>();
		// The list fills only after the reply arrives, so frames run until a row exists.
		Pump(() => screen._table.GetComponentsInChildren<GuildRecommendModel>().FirstOrDefault() != null);

		// The search's one row takes the list's place.
		screen.OnClickSearchGuild("Wolves");
		// Waiting for the first row to read "Wolves" shows the search's single row replaced the
		// recommended list.
		Pump(() => screen._table.GetComponentsInChildren<GuildRecommendModel>().FirstOrDefault()._name.text == "Wolves");
		// The join button on an at-once row sends GuildJoinDirect with that row's guild_no (G200),
		// not the recommended list's G100.
		screen._table.GetComponentsInChildren<GuildRecommendModel>().FirstOrDefault().OnClickJoin();
		Pump(() => QueryData._Guild.HaveGuild());

		Assert.Equal("Wolves", (string)Sent("GuildSearch")["guild_name"]);
		Assert.Equal("G200", (string)Sent("GuildJoinDirect")["guild_no"]);
		Assert.Equal("G200", QueryData._Guild._guildInfo.guild_no);
	}

	[Fact]
	public void GuildInviteListsTheInvitesAndAcceptingOneJoinsItsGuild()
	{
		// An invite row: invite_idx, then the guild's (as above, with the leader's level and the invite's date).
		Reply("GuildRecommendList", WithMember("GuildInviteListForUser", new[] { "9", "G300", "Owls", "boss", "2", "1", "0", "1", "2", "3", "", "5", "30", "40", "2024-01-01" }));
		// Accepting is answered with guild G300, which the test expects as the guild joined.
		Reply("GuildJoinInviteAccept", WithMember("GuildInfoList", GuildRow("G300", 2)));
		GuildInvite screen = Open<GuildInvite>();
		Pump(() => screen._table.GetComponentsInChildren<GulidInviteModel>().FirstOrDefault() != null);

		screen._table.GetComponentsInChildren<GulidInviteModel>().FirstOrDefault().OnClickInviteAccept();
		Pump(() => QueryData._Guild.HaveGuild());

		// invite_idx comes from the invite row's first field, 9.
		Assert.Equal(9, (int)Sent("GuildJoinInviteAccept")["invite_idx"]);
		Assert.Equal("G300", QueryData._Guild._guildInfo.guild_no);
	}

	[Fact]
	public void GuildLobbyInfoLoadsTheMembersAndTheEventNotices()
	{
		// A handler instead of a fixed reply, so the guild row echoes the guild_no the request
		// carried; guild_no G100 on the stored guild info then proves the game sent it.
		_server.Functions["GuildLobbyInfo"] = request =>
		{
			var reply = WithMember("GuildInfoList", GuildRow((string)request.Json["guild_no"], 2));
			// Two member rows, "me" then "you"; the test expects the lobby list to keep this
			// order.
			Server.AddRows(reply, "GuildMemberInfoListForLobby", new[] { "G100", "1", Me.ToString(), "me", "0", "30" }, new[] { "G100", "3", "77", "you", "0", "20" });
			Server.AddRows(reply, "GuildBanquetNoti", new[] { "1" });
			return Server.AddRows(reply, "GuildJoinRequestNoti", new[] { "2" });
		};

		Call(done => ServerControl._RealServer.GuildLobbyInfo(done, "G100"));
		var guild = QueryData._Guild;

		Assert.Equal("G100", guild._guildInfo.guild_no);
		Assert.Equal(new[] { "me", "you" }, guild._guildMemberInfoListForLobbyList.Select(m => m.nickname));
		Assert.Equal(1, guild._guildBanquetNoti.banquet_noti);
		// No reply rows are given for the position bonus; the test checks only that the field is
		// set anyway.
		Assert.NotNull(guild._guildPositionBonusNoti);
	}

	[Fact]
	public void GuildMemberDonationKeepsThePreviousGuildLevelForTheLevelUpCheck()
	{
		// GuildInfo is answered at level 1 and called first, so the donation's level-2 reply finds
		// level 1 to keep as the old info; without that call there would be no level 1 to compare.
		Reply("GuildInfo", WithMember("GuildInfoList", GuildRow("G100", 1)));
		// The donation-check row is donation_idx 2 with count 1.
		Reply("GuildMemberDonation", Server.AddRows(WithMember("GuildInfoList", GuildRow("G100", 2)), "GuildMemberDonationCheck", new[] { "2", "1" }));
		Call(done => ServerControl._RealServer.GuildInfo(done));

		Call(done => ServerControl._RealServer.GuildMemberDonation(done, "G100", 2));
		var guild = QueryData._Guild;

		Assert.Equal(1, guild._oldGuildInfo.level);
		Assert.Equal(2, guild._guildInfo.level);
		Assert.Equal(1, guild._guildMemberDonationCheckList.Single(d => d.donation_idx == 2).donation_cnt);
		Assert.Equal(2, (int)Sent("GuildMemberDonation")["donation_idx"]);
	}

	[Fact]
	public void GuildBanquetRewardReadsTheBanquetState()
	{
		// Banquet row fields used: level 3 (second), daily contribution 1500 (third), reward check
		// 0 (fifth).
		Reply("GuildBanquetGetReward", WithMember("GuildBanquetCheck", new[] { "1", "3", "1500", "600", "0" }));

		Call(done => ServerControl._RealServer.GuildBanquetGetReward(done, "G100"));
		var banquet = QueryData._Guild._guildBanqueCheck;

		Assert.Equal(3, banquet.banquet_level);
		Assert.Equal(1500, banquet.guild_daily_contribution);
		Assert.Equal(0, banquet.rewardcheck);
		Assert.Equal("G100", (string)Sent("GuildBanquetGetReward")["guild_no"]);
	}

	[Fact]
	public void GuildBonusScrambleGetReadsTheListAndTheDailyCount()
	{
		// The scramble list row's third field, 300, is the bonus left; the get-info row's third
		// field, 75, is the item value.
		var reply = WithMember("GuildBonusScrambleList", new[] { "5", "2", "300", "4", "3600", "1", "boss" });
		Server.AddRows(reply, "GuildBonusUserScrambleCount", new[] { "3" });
		Reply("GuildBonusScrambleGet", Server.AddRows(reply, "GuildBonusUserScrambleGetInfo", new[] { "9020", "1", "75" }));

		// The first number, 5, goes out as scramble_idx.
		Call(done => ServerControl._RealServer.GuildBonusScrambleGet(done, "G100", 5, 2));
		var guild = QueryData._Guild;

		Assert.Equal(300, guild._guildBonusScrambleList.Single().bonus_remain_value);
		Assert.Equal(3, guild._guildBonusScramebleCount.user_scramble_count);
		Assert.Equal(75, guild._guildBonusScramebleGetInfo.bonus_item_value);
		Assert.Equal(5, (int)Sent("GuildBonusScrambleGet")["scramble_idx"]);
	}

	[Fact]
	public void GuildBossLobbyFindsMyDamageRankAndToday()
	{
		// This boss row is for day 3 (fifth field) with 500 hp now (eighth field).
		var reply = WithMember("GuildBossList", new[] { "11", "20240101", "20240107", "101", "3", "1", "2", "500", "1000", "1", "4", "3600" });
		// The date-info row's last field, 3, is today's day index, so day 3 reads as Today and day
		// 2 as Past.
		Server.AddRows(reply, "GuildBossDateInfo", new[] { "20240103", "3600", "20240101", "20240107", "3" });
		Server.AddRows(reply, "GuildBossUserInfo", new[] { "1", "0", "2" });
		// Two rank rows; the one whose member number is Me has rank 2 in its last field, and that
		// is the rank kept as mine.
		Reply("GuildBossLobbyInfo", Server.AddRows(reply, "GuildBossDamageRank", new[] { "3", "77", "0", "you", "0", "20", "9000", "1" }, new[] { "3", Me.ToString(), "0", "me", "0", "30", "4000", "2" }));

		Call(done => ServerControl._RealServer.GuildBossLobbyInfo(done, "G100"));
		var guild = QueryData._Guild;

		Assert.Equal(2, guild._guildBossMyRank.rank);
		Assert.Equal(eGuildMoment.Today, guild.GetGuildBossMoment(3));
		Assert.Equal(eGuildMoment.Past, guild.GetGuildBossMoment(2));
		Assert.Equal(500, guild.GetGuildBossByDayIdx(3).now_hp);
	}

	[Fact]
	public void GuildArenaInfoSetsUpBothTeamsHeroes()
	{
		var reply = WithMember("GuildArenaInfo", new[] { "2", "1", "0", "0" });
		// Own hero 10 has hp 800 in its fourth field.
		Server.AddRows(reply, "GuildArenaHero", new[] { "1", "10", "500", "800", "20", "0" });
		// Enemy 20's seventh field is 0, making it dead; enemy 21 has 450 there, so it is alive
		// with 450 hp.
		Reply("GuildArenaInfo", Server.AddRows(reply, "GuildArenaEnemyHero", new[] { "2", "20", "5", "30", "1", "600", "0", "0" }, new[] { "3", "21", "5", "30", "1", "600", "450", "10" }));

		Call(done => ServerControl._RealServer.GuildArena_SurvivalInfo(done, "G100"));
		var guild = QueryData._Guild;

		Assert.Equal(2, guild._guildArenaInfo.challenge_cnt);
		Assert.Equal(800, guild.FindHeroInfo(10)._hp);
		Assert.True(guild.IsDeadEnemy(20));
		Assert.False(guild.IsDeadEnemy(21));
		Assert.Equal(450f, guild.FindEnemyHpInfo(21));
	}

	[Fact]
	public void ManagementRightsFollowMyGradeInTheMemberList()
	{
		// The rank table as the game loads it.
		TableTests.WriteTable("Guild_Member_Position", new Model.Guild_Member_PositionList { DataList = new List<Model.Guild_Member_Position>
		{
			new Model.Guild_Member_Position { Permission_Idx = (int)eGuildMemberGrade.master, Invite = 1, approval = 1, Dissolution = 1 },
			new Model.Guild_Member_Position { Permission_Idx = (int)eGuildMemberGrade.elite, Invite = 1, approval = 2 },
		} });
		// Clearing first makes Guild_Member_Position the only table loaded.
		GameData._Instance.ClearAllTable();
		GameData._Instance.LoadTable("Guild_Member_Position");
		// Member 77 holds grade 1; Me holds the elite grade, which GetMyMemberInfo returns below.
		Reply("GuildManagementInfo", Server.AddRows(WithMember("GuildInfoList", GuildRow("G100", 1)), "GuildMemberInfoList",
			new[] { "G100", "1", "77", "0", "boss", "0", "40", "0", "0" }, new[] { "G100", ((int)eGuildMemberGrade.elite).ToString(), Me.ToString(), "0", "me", "0", "30", "0", "0" }));

		Call(done => ServerControl._RealServer.GuildManagementInfo(done, "G100"));
		var me = (eGuildMemberGrade)QueryData._Guild.GetMyMemberInfo().permission_idx;

		var table = GameData.GetTable<DataTable.Guild_Member_Position>();
		// Elite rows have Invite 1 (allowed), approval 2 (refused) and no Dissolution value (0,
		// refused); only the master row has Dissolution 1.
		Assert.True(table.HavePermission(eGuildPermissionType.Invite, me));
		Assert.False(table.HavePermission(eGuildPermissionType.approval, me));
		Assert.False(table.HavePermission(eGuildPermissionType.Dissolution, me));
		Assert.True(table.HavePermission(eGuildPermissionType.Dissolution, eGuildMemberGrade.master));
		// AllAllow is granted to the elite grade even though the row sets no such column.
		Assert.True(table.HavePermission(eGuildPermissionType.AllAllow, me));
		// Leaves no loaded table behind for the next test.
		GameData._Instance.ClearAllTable();
	}
}
