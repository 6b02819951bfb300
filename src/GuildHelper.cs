/*
 * Static guild helpers for the UI: contribution formatting, opening another member's profile
 * popup, and checks that decide whether notices appear. The withdraw and join notices persist
 * through BLUtils per-user storage. The withdraw entry holds the left guild's name, or "0" once
 * dismissed, and each guild's join entry holds an eGuildNoticeStatus name. The temple check
 * compares the member's buff list and coin from QueryData against the Guild_Buff table.
 */
using System;
using UnityEngine;


public static class GuildHelper
{
	/// <summary>
	/// Scales by the largest threshold reached and keeps at most one decimal, e.g. 1,500,000 →
	/// "1.5M" and 2,000 → "2K". Values below 1,000, negatives included, get thousands separators,
	/// e.g. -5000 → "-5,000".
	/// </summary>
	public static string GetContribution(long contribution)
	{
		if (contribution >= 1000000000000)
		{
			double val = (double)contribution / 1000000000000;
			return val.ToString("0.#T");
		}
		else if (contribution >= 1000000000)
		{
			double val = (double)contribution / 1000000000;
			return val.ToString("0.#B");
		}
		else if (contribution >= 1000000)
		{
			double val = (double)contribution / 1000000;
			return val.ToString("0.#M");
		}
		else if (contribution >= 1000)
		{
			double val = (double)contribution / 1000;
			return val.ToString("0.#K");
		}

		return contribution.ToString("#,0");
	}

	public static void MemberInfo(long authIndex)
	{
		// The profile arrives through MemberInfoCallback, which opens the friend-info popup on
		// Layer_1 with the three results.
		FriendControll._Instance._FriendSystem.RequestAnotherInfo(authIndex, MemberInfoCallback);
	}

	private static void MemberInfoCallback(PacketModel.MemberInfo anotherMemberInfo, PacketModel.RankingInfos rankingInfos, PacketModel.AnotherMemberHeroInfo heroInfo)
	{
		UIManager._Instance.ShowFriendUserInfoPop(
			UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1) ,
			anotherMemberInfo,
			rankingInfos,
			heroInfo,
			false
			);
	}

	public static string GetDisplayGuildName(string guildName, UILabel label = null)
	{
		if(null != label)
		{
			// Turns off NGUI markup parsing so the square brackets added below show as text
			// instead of being read as a code.
			label.supportEncoding = false;
		}
		
		// A null or empty name gives an empty string; otherwise "Foo" becomes "[Foo]".
		return string.IsNullOrEmpty(guildName) ? string.Empty : string.Format("[{0}]", guildName);
	}

	/// <summary>
	/// Returns false without a guild. Otherwise it returns true at the first eGuildBuffType value,
	/// used as a buff skill index, that passes three checks: the member's guild coin covers the
	/// current row's cost, the guild level is above the buff level, and the table's last row for
	/// that buff is higher still.
	/// </summary>
	public static bool CanGuildTempleUpgrade()
	{
		if(!QueryData._Guild.HaveGuild())
		{
			return false;
		}
		
		Array buffs = Enum.GetValues(typeof(eGuildBuffType));
		DataTable.Guild_Buff guildBuff = GameData.GetTable<DataTable.Guild_Buff>();
		bool canUpgrade = false;

		for (int i = 0; i < buffs.Length; i++)
		{
			Model.Guild_Buff currentGuildBuff = new Model.Guild_Buff();
			PacketModel.MemberGuildBuff buffInfo = MemberGuildBuff((int)buffs.GetValue(i));

			if (buffInfo == null)
			{
				// No member record means the buff was never upgraded, so the table's first row
				// supplies the cost and level.
				currentGuildBuff = guildBuff.GuildBuffFirst((int)buffs.GetValue(i));
			}
			else
			{
				currentGuildBuff = guildBuff.GuildBuffCurrent(buffInfo.buff_level, buffInfo.buff_skill_idx);
			}

			if (QueryData._HeroInfo._MemberInfo.guild_coin >= currentGuildBuff.GBuff_Upgrade_Item_Value &&
					QueryData._Guild._guildInfo.level > currentGuildBuff.GBuff_Level &&
					guildBuff.GuildBuffLast((int)buffs.GetValue(i)).GBuff_Level > currentGuildBuff.GBuff_Level)
			{
				canUpgrade = true;
				break;
			}
		}

		return canUpgrade;
	}

	public static PacketModel.MemberGuildBuff MemberGuildBuff(int idx)
	{
		return QueryData._Guild._MemberGuildBuffList.Find(o => o.buff_skill_idx == idx);
	}

	public static void IgnoreGuildWithDrawNotice()
	{
		// Storing "0" marks the withdraw notice as dismissed; both readers treat it the same as no
		// entry.
		BLUtils.SaveUserDataIndependence("0", GetGuildGuildWithDrawSaveFileName());

		UIManager._Instance.ReleaseGuildChattig();
	}

	public static void SaveGuildWithDrawNotice(string guildName)
	{
		BLUtils.SaveUserDataIndependence(guildName, GetGuildGuildWithDrawSaveFileName());
	}

	public static bool IsShowGuildWithDrawNoticeForMainLobby()
	{
		if(!IsShowGuildWithDrawNotice())
		{
			return false;
		}

		// In the lobby the notice also needs that no guild data is loaded, neither the lobby list
		// nor the current guild.
		return QueryData._Guild._guildInfoListForMainLobby == null && QueryData._Guild._guildInfo == null;
	}

	public static bool IsShowGuildWithDrawNotice()
	{
		string withDrawGuildName = BLUtils.LoadUserDataIndependence(GetGuildGuildWithDrawSaveFileName());

		if (withDrawGuildName == null || withDrawGuildName.Equals("0"))
		{
			return false;
		}

		return true;
	}

	public static string GetGuildWithDrawName()
	{
		string withDrawGuildName = BLUtils.LoadUserDataIndependence(GetGuildGuildWithDrawSaveFileName());

		if (withDrawGuildName == null || withDrawGuildName.Equals("0"))
		{
			return string.Empty;
		}

		return GetDisplayGuildName(withDrawGuildName);
	}

	private static string GetGuildGuildWithDrawSaveFileName()
	{
		return "guildwithdraw___";
	}

	public static void IgnoreGuildJoinNotice(string guildNo)
	{
		BLUtils.SaveUserDataIndependence(eGuildNoticeStatus.ignore.ToString(), GetGuildJoinSaveFileName(guildNo));
	}

	public static void SetNeedGuildJoinNotice(string guildNo)
	{
		BLUtils.SaveUserDataIndependence(eGuildNoticeStatus.needShow.ToString(), GetGuildJoinSaveFileName(guildNo));
	}

	public static bool IsShowGuildJoinNotice(string guildNo)
	{
		if(string.IsNullOrEmpty(guildNo))
		{
			return false;
		}

		string data = BLUtils.LoadUserDataIndependence(GetGuildJoinSaveFileName(guildNo));

		// A guild that was never saved defaults to showing the notice; a stored "ignore" hides it.
		if (data == null || (eGuildNoticeStatus)Enum.Parse(typeof(eGuildNoticeStatus), data) == eGuildNoticeStatus.needShow)
		{
			return true;
		}

		return false;
	}

	private static string GetGuildJoinSaveFileName(string guildNo)
	{
		// One entry per guild number, so ignoring one guild's notice leaves the others unaffected.
		return "guildNoticePop_" + guildNo;
	}
}
