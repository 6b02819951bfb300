/*
 * Packed message naming one user unit id under code NAction | 113. The stop message uses the same
 * layout with code 114.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NAction
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_AIHostStart
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;

		public ushort wTargetUserUID;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 113;
	};
}
