/*
 * Packed ping message carrying one signed time value. It has the same body as CN_Ping, 20 bytes in
 * all, under code NRelay | 6.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NRelay
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Ping
    {
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;

        public int dwPingTime;

        public static readonly uint dwCode = NPacketCode.NBalttle.NRelay | 6;
    };
}
