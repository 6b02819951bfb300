/*
 * Packed reply with an origin value and a signed error code. The struct has no Build method, so it
 * does not set code and size itself.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NLobby
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SA_JoinFriendMatching
    {
        public uint crc;
        public ushort frame;
        public ushort size;
        public uint key;
        public uint code;
        public ushort wOrigin;

        public int nError;

        public static readonly uint dwCode = NPacketCode.NBalttle.NLobby | 37;
    }
}
