/*
 * Packed reply with an origin value, a signed error code and a unit id, in that order after the
 * header. It has no Build method.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NMap
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SA_Trigger
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;
		public ushort wOrigin;

		public int nError;
        public ushort wUID;

        public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 34;
	};
}
