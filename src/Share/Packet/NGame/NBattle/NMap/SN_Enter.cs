/*
 * Packed message carrying one ushort map index under code NMap | 1. The leave message has the same
 * layout with code NMap | 2.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NMap
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_Enter
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;
		public ushort wMapIndex;


		public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 1;
	};
}
