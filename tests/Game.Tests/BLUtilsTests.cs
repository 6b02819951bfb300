/*
 * Checks BLUtils helpers one at a time against worked values: number grouping, clock strings, Unix
 * time conversion, chat command text, easing curves, a seeded random generator and content
 * unlocking by team level. Most tests call a pure helper and compare the result. The last test
 * also writes and loads a table and sets the member level, then clears the tables and the query
 * data at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class BLUtilsTests
{
	[Fact]
	public void SetCommaString_GroupsThousands()
	{
		Assert.Equal("1,234,567", BLUtils.SetCommaString(1234567));
		// The extension form also takes a long past the int range.
		Assert.Equal("9,876,543,210", 9876543210L.SetCommaString());
		Assert.Equal("0", 0.SetCommaString());
	}

	[Fact]
	public void SecHourMinSecToString_PadsHoursMinutesSeconds()
	{
		// 3665 s is 1 h, 1 min and 5 s.
		Assert.Equal("01:01:05", BLUtils.SecHourMinSecToString(3665));
		// Negative seconds come out as all zeros.
		Assert.Equal("00:00:00", BLUtils.SecHourMinSecToString(-5));
		// This form folds the hours into the minutes: 3665 s is 61 min and 5 s.
		Assert.Equal("61:05", BLUtils.SecMinSecToString(3665));
	}

	[Fact]
	public void UnixTimeStamps_RoundTrip()
	{
		// 86400 s is one day after the epoch; the result is in local time, so it is compared in
		// UTC.
		DateTime local = BLUtils.UnixTimeStampToLocalDateTimeForDB(86400);
		Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), local.ToUniversalTime());
		Assert.Equal(86400.0, BLUtils.DateTimeToUnixTimestamp(local), 3);
		// The WEB variant takes milliseconds: 86400000 ms is the same moment.
		Assert.Equal(local, BLUtils.UnixTimeStampToLocalDateTimeForWEB(86400000L));
	}

	[Fact]
	public void ChatCommand_RoundTrips_AndMissingIsMinusOne()
	{
		string cmd = BLUtils.MakeChatCmdText("battleMode", 530);
		Assert.Equal(530, BLUtils.GetCommandValue("hello " + cmd, "battleMode"));
		// Text without the command gives -1.
		Assert.Equal(-1, BLUtils.GetCommandValue("hello", "battleMode"));
	}

	[Fact]
	public void EaseTypes_GiveTheirCurvesValueAtTheMidpoint()
	{
		// 0.5^4 of 16; the bounce's second arc, 7.5625 * (0.5 - 1.5/2.75)^2 + 0.75.
		Assert.Equal(1.0, BLUtils.GetEasingFunction(iTween.EaseType.easeInQuart)(0f, 16f, 0.5f), 4);
		Assert.Equal(0.765625, BLUtils.GetEasingFunction(iTween.EaseType.easeOutBounce)(0f, 1f, 0.5f), 4);
	}

	[Fact]
	public void Random512_SameSeedSameSequence_AndMaxIsInclusive()
	{
		var a = new Random512();
		var b = new Random512();
		a.Seed(42);
		b.Seed(42);
		for (int i = 0; i < 100; ++i)
		{
			int v = a.Next(1, 3);
			Assert.Equal(v, b.Next(1, 3));
			// InRange accepts 1 through 3, both ends included.
			Assert.InRange(v, 1, 3);
		}
	}

	[Fact]
	public void ContentOpensAtItsTeamLevel_AndARowWithoutALevelNeverOpens()
	{
		// The TeamLevel_Open_Contents table, as the game names and loads it.
		var rows = new Model.TeamLevel_Open_ContentsList { DataList = new List<Model.TeamLevel_Open_Contents>
		{
			new Model.TeamLevel_Open_Contents { Open_Team_Level = 10, Battle_Mode_Type_Idx = (int)eBattleModeType.Survival_Main },
			new Model.TeamLevel_Open_Contents { Open_Team_Level = 0, Battle_Mode_Type_Idx = (int)eBattleModeType.Undermaze_Main },
		} };
		string file = TableTests.WriteTable("TeamLevel_Open_Contents", rows);
		GameData._Instance.ClearAllTable();
		GameData._Instance.LoadTable("TeamLevelOpenContents");
		// Level 9 is one below the first row's open level of 10.
		QueryData._HeroInfo._MemberInfo = new PacketModel.MemberInfo { level = 9 };

		Assert.False(BLUtils.IsOpenContentsBaseTeamLevel(eBattleModeType.Survival_Main));
		QueryData._HeroInfo._MemberInfo.level = 10;
		Assert.True(BLUtils.IsOpenContentsBaseTeamLevel(eBattleModeType.Survival_Main));
		Assert.Equal(10, BLUtils.GetContentOpenLevel(eBattleModeType.Survival_Main));
		// Undermaze's row has open level 0, and the content stays closed even though the team
		// level is 10.
		Assert.False(BLUtils.IsOpenContentsBaseTeamLevel(eBattleModeType.Undermaze_Main));

		// The table file, the loaded tables and the member level are all removed so later tests
		// start clean.
		File.Delete(file);
		GameData._Instance.ClearAllTable();
		QueryData.ResetAllQueryData();
	}
}
