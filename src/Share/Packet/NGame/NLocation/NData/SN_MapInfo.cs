/*
 * Packed 22-byte layout under NData code 3 carrying a mode type and a map index after the common
 * header. Nothing here fills code or size.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NLocation.NData
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_MapInfo
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt16       wModeType;
        public UInt32       dwMapIndex;

        public static readonly UInt32 dwCode    = NPacketCode.NGame_Location.NData | 3u;
    };
}
