/*
 * Packed message layout pairing a unit ID with a LevelInfo block under NWar code 64. Its total
 * size depends on LevelInfo's layout, and no Build fills the header.
 */
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NBattle.NWar
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_ChangeLevel
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt16   wUID;
        public LevelInfo    stLevelInfo;

        public static readonly UInt32 dwCode    = NPacketCode.NBalttle.NWar | 64u;
    };
}
