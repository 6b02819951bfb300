/*
 * Fixed-layout, unpadded message carrying a unit ID and two integer coordinates. Build stamps NWar
 * code 50 and the size, 26 bytes (16-byte header plus 2 + 4 + 4). It leaves crc, frame and key to
 * the caller.
 */
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NBattle.NWar
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_Command
    {
        public UInt32	crc;
		public UInt16	frame;
		public UInt16	size;
		public UInt32	key;
		public UInt32	code;

        public UInt16   wUID;

        public Int32    nX;
        public Int32    nY;

        public static readonly UInt32 dwCode    = NPacketCode.NBalttle.NWar | 50u;
        public void Build()
        {
            code = dwCode;
            size = (UInt16)Marshal.SizeOf(typeof(CN_Command));
        }
    };
}
