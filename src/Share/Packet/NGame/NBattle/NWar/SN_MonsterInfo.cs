/*
 * Two packed layouts under consecutive NWar codes. SN_MonsterInfo (81) carries Monster, Energy and
 * Position blocks, whose sizes come from those types. SN_MonsterInfoEnd (82) carries only the
 * 16-byte common header.
 */
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NBattle.NWar
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_MonsterInfo
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public Share.Standard.NGame.NLogic.NBattleInfo.Monster stMonster;
        public Energy       stEnergy;
        public Position     stPosition;

        public static readonly UInt32 dwCode    = NPacketCode.NBalttle.NWar | 81u;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_MonsterInfoEnd
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public static readonly UInt32 dwCode    = NPacketCode.NBalttle.NWar | 82u;
    };
}
