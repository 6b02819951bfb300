/*
 * Header-only packed request. Build stamps NIdentity code 81 and size 16, which is the header
 * alone, and leaves crc, frame and key as the caller set them.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NLocation.NIdentity
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CQ_Logout
    {
        public UInt32      crc;
		public UInt16      frame;
		public UInt16      size;
		public UInt32      key;
		public UInt32      code;

        public static readonly UInt32   dwCode    = NPacketCode.NGame_Location.NIdentity | 81u;
        public void Build()
        {
            code    = dwCode;
			size	= (UInt16)Marshal.SizeOf(typeof(CQ_Logout));
        }
    };
}
