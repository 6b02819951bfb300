/*
 * Packed 26-byte message layout holding a unit ID, nExp and nMaxExp under NWar code 65. It has no
 * Build, so code and size are not filled here.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NBattle.NWar
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_ChangeExp
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt16   wUID;
        public Int32    nExp;
        public Int32    nMaxExp;


        public static readonly UInt32 dwCode    = NPacketCode.NBalttle.NWar | 65u;
    };
}
