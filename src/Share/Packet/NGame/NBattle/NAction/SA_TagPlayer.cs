/*
 * Packed reply holding an origin value, a signed error code and a unit id. In wire order, nError
 * sits between the two ushort fields.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NAction
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SA_TagPlayer
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;

		public uint code;
		public ushort wOrigin;
		public int nError;
		public ushort wUID;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 53;
	};
}
