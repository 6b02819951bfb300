/*
 * Packed per-member team record. It holds a team, a unit id, streak and VIP counters, an auth
 * index, AI fields, a hero index, season, daily and weekly RP values, a tier and two fixed-size
 * name strings.
 */
using System;
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NGroup;

namespace Share.Packet.NGame.NBattle.NRoom
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_TeamInfo
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;

		public uint code;

		public E_Team.Enum eTeam;
		public ushort wUID;
		public uint nArenaWinningStreak;
		public uint nVIPLevel;
		public ulong nAuthIndex;

		public byte byAIPlayer;
		public uint nAINickIndex;

        public uint nDelegateHeroIdx;       // 대표영웅 테이블 인덱스

        // 승급 정보
        public uint nCurrentSeasonRP;
        public uint nBeforeSeasonRP;
        public uint nDailyRP;
        public uint nDailyMaxRP;
        public uint nWeeklyRP;
        public uint nWeeklyMaxRP;
        public byte byTier;

        /// <summary>
        /// ByValTStr reserves fixed inline blocks of 25 and 29 characters, which take 54 bytes with
        /// the default ANSI character set.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
		public string strNickNameUTF8;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 29)]
		public string strGuildNameUTF8;

		public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 0;
	}
}
