/*
 * Packed request carrying one 64-bit auth index after the header.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NLobby
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CQ_JoinTeam
    {
        public uint crc;
        public ushort frame;
        public ushort size;
        public uint key;
        public uint code;

        public ulong nAuthIndex;

        public static readonly uint dwCode = NPacketCode.NBalttle.NLobby | 40;

        /// <summary>
        /// Fills code and size. The size is 16 + 8 = 24, and crc, frame and key are left untouched.
        /// </summary>
        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CQ_JoinTeam));
        }
    }
}
