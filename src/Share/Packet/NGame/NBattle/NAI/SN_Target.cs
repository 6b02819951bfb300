/*
 * Packed message pairing an AI unit id with a target id and a start tick, after the common
 * sixteen-byte header.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NAI
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_Target
	{
		public uint crc;

		public ushort frame;

		public ushort size;

		public uint key;

		public uint code;

		public ushort wUID;

		public ushort wTargetUID;
		public uint dwStartTick;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAI | 4;
	};
}
