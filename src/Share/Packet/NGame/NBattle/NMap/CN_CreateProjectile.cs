/*
 * Packed projectile message carrying owner and projectile ids, a table index, signed X and Y
 * coordinates, a team byte and two attack bytes.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NMap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_CreateProjectile
    {
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;

        public ushort wOwnerUID;
        public ushort wProjectileUID;
        public uint dwTableIndex;
        public int dwX;
        public int dwY;
        public byte byTeamtype;

        public byte atkType;                        // 공격 타입
        public byte skillSlot;                      // 스킬 슬롯

		public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 55;

		/// <summary>
		/// The size works out to 16 + 2 + 2 + 4 + 4 + 4 + 3 = 35 bytes.
		/// </summary>
		public void Build()
		{
			code = dwCode;
			size = (ushort)Marshal.SizeOf(typeof(CN_CreateProjectile));
		}
    };
}
