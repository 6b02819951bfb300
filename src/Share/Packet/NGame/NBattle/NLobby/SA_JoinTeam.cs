/*
 * Packed reply carrying an origin value and a signed error code. It is laid out like the
 * friend-matching reply but uses code NLobby | 41.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NLobby
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SA_JoinTeam
    {
        public uint crc;
        public ushort frame;
        public ushort size;
        public uint key;
        public uint code;
        public ushort wOrigin;

        public int nError;

        public static readonly uint dwCode = NPacketCode.NBalttle.NLobby | 41;
    }
}
