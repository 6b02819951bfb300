/*
 * Packed layout under NLogin code 2 with wOrigin, nError, a serial key, a random key, a game port,
 * two single bytes, and inline strings of 16 and 65 characters. With the default Ansi character
 * set it marshals to 115 bytes. Its key pair has the same names and types as the pair CQ_Join and
 * CQ_UserConnect carry.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NLogin.NIdentity
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SA_Login
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt16       wOrigin;
        public Int32        nError;

        public UInt32                           dwSerialKey;
        public UInt32                           dwRandomKey;

        public UInt16                           wGamePort;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String                           strGameIP;
        public byte                             byFirstJoin;
        public byte                             bGoFinalPosition;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public String                           strGameServerDomain;

        public static readonly UInt32 dwCode    = NPacketCode.NLogin.NIdentity | 2u;
    };
}
