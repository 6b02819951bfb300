/*
 * Packed reply holding an origin value, a signed error code and a 32-bit dwRandomKey, in that
 * order after the header.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NLobby
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SA_RegistTeam
    {
        public uint crc;
        public ushort frame;
        public ushort size;
        public uint key;
        public uint code;
        public ushort wOrigin;

        public int nError;
        public uint dwRandomKey;

        public static readonly uint dwCode = NPacketCode.NBalttle.NLobby | 39;
    }
}
