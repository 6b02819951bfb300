/*
 * Packed request with a serial key and a random key. Build stamps NIdentity code 17 and a size of
 * 24 bytes, leaving crc, frame and key as the caller set them.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NLocation.NIdentity
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CQ_Join
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt32   dwSerialKey;
        public UInt32   dwRandomKey;

        public static readonly UInt32 dwCode    = NPacketCode.NGame_Location.NIdentity | 17u;
        public void Build()
        {
            code    = dwCode;
			size	= (UInt16)Marshal.SizeOf(typeof(CQ_Join));
        }
    };
}
