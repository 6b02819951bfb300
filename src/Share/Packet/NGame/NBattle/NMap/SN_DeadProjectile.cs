/*
 * Packed message with an owner id, a long projectile id and a crash byte, which make an 11-byte
 * body.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NMap
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_DeadProjectile
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;

		public ushort wOwnerUID;
		public long wProjectileUID;
		public byte byCrash;

		public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 54;
	};
}
