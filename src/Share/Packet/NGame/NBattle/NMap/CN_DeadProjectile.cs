/*
 * Packed message with a unit id, a projectile id and a crash byte.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NMap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_DeadProjectile
    {
        public uint crc;
        public ushort frame;
        public ushort size;
        public uint key;
        public uint code;

        public ushort wUID;
        /// <summary>
        /// This id is a long of eight bytes, so the struct marshals to 16 + 2 + 8 + 1 = 27.
        /// </summary>
        public long wProjectileUID;
        public byte byCrash;

        public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 53;

        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CN_DeadProjectile));
        }
    }
}
