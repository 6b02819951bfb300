/*
 * Packed message carrying a previous and a current unit id plus a one-byte spawn index, which
 * makes a 5-byte body after the header.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NAction
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_TagPlayer
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;

		public uint code;
		public ushort wBeforeUID;
		public ushort wCurrentUID;
		public byte bySpawnindex;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 54;
	};
}
