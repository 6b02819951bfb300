/*
 * Packed 22-byte layout under NIdentity code 18 holding wOrigin and nError after the common
 * header. It has no Build.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NLocation.NIdentity
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SA_Join
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt16           wOrigin;
        public Int32            nError;

        public static readonly UInt32 dwCode    = NPacketCode.NGame_Location.NIdentity | 18u;
    };
}
