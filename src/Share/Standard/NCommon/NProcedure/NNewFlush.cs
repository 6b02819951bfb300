/*
 * Groups two packed struct layouts, Info and Ranking, inside a class that has no fields of its own
 * and only an empty constructor. Both structs use one-byte packing, so their marshaled sizes are
 * the plain sums of their fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Share.Standard.NCommon.NProcedure
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class NNewFlush
    {
        /// <summary>
        /// Four inline strings totaling 82 characters, followed by thirteen numeric fields taking
        /// 47 bytes. With the default Ansi character set the struct marshals to 129 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Info
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String strCharacterNo;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
            public String strNickNameASCII;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
            public String strNickNameUTF8;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String strClientIP;

            public Int64    llAccountNo;
            public UInt16   byLevel;
            public UInt32   nExp;
            public byte     byActiveTeam;
            public UInt16   wStamina;
            public byte     byBattlePoint;
            public byte     nDungeonTicketCount;
            public UInt32   nJewel;
            public Int64    nMoney;
            public UInt32   nFriendPoint;

            public UInt32   dwStaminaPassSec;
            public UInt32   dwBattlePointPassSec;
            public UInt32   dwDungeonTicketPassSec;
        }

        /// <summary>
        /// Two parallel blocks, PvP and PvG, each made of five UInt32 values and one byte: 21 bytes
        /// apiece and 42 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Ranking
        {
            public UInt32 dwPvPSequenceNo;
            public UInt32 dwPvPRanking;
            public UInt32 dwPvPPoint;
            public UInt32 dwPvPWinCount;
            public UInt32 dwPvPLoseCount;
            public byte byPvPRankingReward;

            public UInt32 dwPvGSequenceNo;
            public UInt32 dwPvGRanking;
            public UInt32 dwPvGPoint;
            public UInt32 dwPvGWinCount;
            public UInt32 dwPvGLoseCount;
            public byte byPvGRankingReward;
        }

    	public NNewFlush()
	    {
        }
    }
}
