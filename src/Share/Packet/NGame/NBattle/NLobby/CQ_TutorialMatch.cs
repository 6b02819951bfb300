/*
 * Packed request with a matching type and a map index under code NLobby | 48.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NLobby
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CQ_TutorialMatch
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;

		public ushort wMatchingType;
		public uint dwMapIndex;

		public static readonly uint dwCode = NPacketCode.NBalttle.NLobby | 48;

		/// <summary>
		/// Sets code and a size of 22 bytes, and leaves the other header fields as they were.
		/// </summary>
		public void Build()
		{
			code = dwCode;
			size = (ushort)Marshal.SizeOf(typeof(CQ_TutorialMatch));
		}
	};
}
