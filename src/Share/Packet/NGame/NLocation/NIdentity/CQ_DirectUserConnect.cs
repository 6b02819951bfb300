/*
 * Packed request with a 4-byte random key and an 8-byte auth index. Build stamps NIdentity code 35
 * and size 28 (16 + 4 + 8), and leaves crc, frame and key untouched.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NLocation.NIdentity
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CQ_DirectUserConnect
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt32   dwRandomKey;
        public UInt64   nAuthIndex;

        public static readonly UInt32 dwCode    = NPacketCode.NGame_Location.NIdentity | 35u;
        public void Build()
        {
            code    = dwCode;
			size	= (UInt16)Marshal.SizeOf(typeof(CQ_DirectUserConnect));
        }
    };
}
