/*
 * Packed ping message carrying one signed 32-bit time value.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NRelay
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_Ping
    {
        public uint crc;

        public ushort frame;

        public ushort size;

        public uint key;

        public uint code;

        public int dwPingTime;

        public static readonly uint dwCode = NPacketCode.NBalttle.NRelay | 5;

        /// <summary>
        /// Sets code and size. The size is 16 + 4 = 20, and the ping time is left for the caller to
        /// write.
        /// </summary>
        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CN_Ping));
        }
    };
}
