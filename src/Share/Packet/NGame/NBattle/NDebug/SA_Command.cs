/*
 * Packed reply holding an origin value and a signed error code. It has no Build method, so the
 * struct does not fill code and size itself.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NDebug
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SA_Command
	{
		public uint crc;

		public ushort frame;

		public ushort size;

		public uint key;

		public uint code;

		public ushort wOrigin;

		public int nError;

		public static readonly uint dwCode = NPacketCode.NBalttle.NDebug | 49;
	};
}
