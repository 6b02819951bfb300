/*
 * Packed request with two 8-byte auth indexes and a 4-byte version. Build stamps NLogin code 1 and
 * size 36 (16 + 8 + 8 + 4), leaving crc, frame and key alone.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NLogin.NIdentity
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CQ_Login
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt64   nAuthIndex;
        public UInt64   nInviteUserAuthIndex;
        public Int32    nVersion;

        public static readonly UInt32 dwCode    = NPacketCode.NLogin.NIdentity | 1u;
        public void Build()
        {
            code    = dwCode;
			size	= (UInt16)Marshal.SizeOf(typeof(CQ_Login));
        }
    };
}
