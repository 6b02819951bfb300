/*
 * Packed message carrying an object index, a prop index and a slot byte, which make 9 body bytes
 * after the header.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NMap
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_CreateObject
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;

		public uint dwOjectIndex;
		public uint dwPropIndex;
		public byte bySlot;

		public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 17;
	};
}
