/*
 * Packed message pairing a unit id with a field object id.
 */
using System.Runtime.InteropServices;
using Share.Standard;


namespace Share.Packet.NGame.NBattle.NMap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_GetFieldObject
    {
        public uint crc;
        public ushort frame;
        public ushort size;
        public uint key;
        public uint code;

        public ushort wUID;
        public ushort wObjectUID;

        public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 51;

        /// <summary>
        /// Fills code and size. The size is 16 + 2 + 2 = 20, and crc, frame and key stay as they
        /// were set.
        /// </summary>
        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CN_GetFieldObject));
        }
    };
}
