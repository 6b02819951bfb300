/*
 * Header-only packed 16-byte layout identified by NData code 1, with no payload and no Build.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NLocation.NData
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Start
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public static readonly UInt32 dwCode    = NPacketCode.NGame_Location.NData | 1u;
    };
}
