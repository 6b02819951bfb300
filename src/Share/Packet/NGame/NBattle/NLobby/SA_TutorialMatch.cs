/*
 * Packed reply holding an origin value and a signed error code under code NLobby | 49. It has no
 * Build method.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NLobby
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SA_TutorialMatch
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;
		public ushort wOrigin;

		public int nError;

		public static readonly uint dwCode = NPacketCode.NBalttle.NLobby | 49;
	};
}
