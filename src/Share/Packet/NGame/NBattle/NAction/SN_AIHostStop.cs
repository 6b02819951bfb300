/*
 * Packed message with the same layout as the start message, one user unit id, but with code
 * NAction | 114.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NAction
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_AIHostStop
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;

		public ushort wTargetUserUID;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 114;
	};
}
