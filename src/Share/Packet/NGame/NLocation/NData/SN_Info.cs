/*
 * Packed 22-byte layout under NData code 2 carrying a unit ID and a dwDirectRandomKey value. No
 * Build fills its header.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NLocation.NData
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Info
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt16   wUID;
        public UInt32   dwDirectRandomKey;

        public static readonly UInt32 dwCode    = NPacketCode.NGame_Location.NData | 2u;
    };
}
