/*
 * Packed request carrying a serial key and a random key. Build sets code to NIdentity | 51 and
 * size to 24 bytes, leaving crc, frame and key to the caller; SA_AwayJoin uses code 52.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NLocation.NIdentity
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CQ_AwayJoin
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt32       dwSerialKey;
        public UInt32       dwRandomKey;

        public static readonly UInt32 dwCode    = NPacketCode.NGame_Location.NIdentity | 51u;
        public void Build()
        {
            code    = dwCode;
			size	= (UInt16)Marshal.SizeOf(typeof(CQ_AwayJoin));
        }
    };
}
