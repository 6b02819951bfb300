/*
 * Packed relay message carrying an actor id, a type byte, five int slots, a ping value and a
 * server tick. This makes a 33-byte body, and the struct itself assigns no meaning to the slots.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NRelay
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NN_Relay
    {
        public uint crc;
        public ushort frame;
        public ushort size;
        public uint key;
        public uint code;

        public int dwActorID;

        public byte Type;

        public int value1;

        public int value2;

        public int value3;

        public int value4;

        public int value5;

        public int nPing;

        public uint serverTick;

        public static readonly uint dwCode = NPacketCode.NBalttle.NRelay | 1;
    };
}
