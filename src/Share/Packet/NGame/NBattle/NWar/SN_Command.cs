/*
 * Same packed 26-byte layout as CN_Command (unit ID plus nX and nY), but identified by NWar code
 * 51 instead of 50. It has no Build to fill code or size.
 */
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NBattle.NWar
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Command
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt16   wUID;

        public Int32    nX;
        public Int32    nY;

        public static readonly UInt32 dwCode    = NPacketCode.NBalttle.NWar | 51u;
    };
}
