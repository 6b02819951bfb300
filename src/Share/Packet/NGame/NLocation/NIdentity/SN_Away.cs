/*
 * Packed layout under NIdentity code 1 combining wOrigin and nError with a serial key, a random
 * key, a server IP string and a port. The IP is marshaled inline as a fixed 16-character buffer,
 * so the struct is 48 bytes with the default Ansi character set.
 */
using Share.Standard;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NLocation.NIdentity
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Away
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt16   wOrigin;
        public Int32    nError;

        public UInt32                           dwSerialKey;
        public UInt32                           dwRandomKey;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] 
        public String                           strServerIP;
        public UInt16                           wPort;

        public static readonly UInt32 dwCode    = NPacketCode.NGame_Location.NIdentity | 1u;
    };
}
