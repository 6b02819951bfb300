/*
 * Packed request with no body beyond the header. Build stamps the code and a size of 16.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NLobby
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CQ_JoinFriendMatching
    {
        public uint crc;
        public ushort frame;
        public ushort size;
        public uint key;
        public uint code;

        public static readonly uint dwCode = NPacketCode.NBalttle.NLobby | 36;

        /// <summary>
        /// Without Build, a new struct carries a code and a size of zero.
        /// </summary>
        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CQ_JoinFriendMatching));
        }
    }
}
