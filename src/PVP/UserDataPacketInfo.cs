/*
 * Holds player data for PVP. PlayerInfo keeps one player's identity, team, spawn slot, season,
 * daily and weekly RP, and tier; UserInfo pairs such a player with a start time.
 */
using Share.Standard.NGame.NLogic.NGroup;

namespace PVP
{
	public class PlayerInfo
	{
		public ushort uID;	

		public string name;

		public ulong authIndex;

		public uint arenaWinningStreak;

		public DataTypes.UnitStatus unitStatus;

		public bool ready;

		public bool isAiPlayer;

		public byte spawnIndex;

		public E_Team.Enum team;

		public int skinIdx;

		public int vipLevel;

		public int delegateHeroIdx;

		public string guildName;
		public uint currentSeasonRP;
		public uint beforeSeasonRP;
		public uint dailyRP;
		public uint dailyMaxRP;
		public uint weeklyRP;
		public uint weeklyMaxRP;

		public int tier;
	}

	public class UserInfo
	{
		public UserInfo(PlayerInfo playerInfo, ushort startTime)
		{
			// Keeps the given PlayerInfo object itself, so later changes to it show through.
			this.playerInfo = playerInfo;
			this.startTime = startTime;
		}

		public PlayerInfo playerInfo;

		public ushort startTime;
	}
}
