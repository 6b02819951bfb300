/*
 * Packed request naming a unit id and an object index.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NMap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CQ_Trigger
    {
        public uint crc;
        public ushort frame;
        public ushort size;
        public uint key;
        public uint code;

        public ushort wUID;

        public uint dwOjectIndex;

        public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 33;

        /// <summary>
        /// Sets code and size. The size is 16 + 2 + 4 = 22, and crc, frame and key are left to the
        /// caller.
        /// </summary>
        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CQ_Trigger));
        }
    };
}
