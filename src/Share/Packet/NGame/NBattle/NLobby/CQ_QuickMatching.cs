/*
 * Packed matching request carrying a matching type, a fighting-power value and a map index.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NLobby
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CQ_QuickMatching
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;

		public ushort wMatchingType;
		public uint dwFightingPower;
		public uint dwMapIndex;

		public static readonly uint dwCode = NPacketCode.NBalttle.NLobby | 17;

		/// <summary>
		/// The size comes to 16 + 2 + 4 + 4 = 26 bytes, with no padding.
		/// </summary>
		public void Build()
		{
			code = dwCode;
			size = (ushort)Marshal.SizeOf(typeof(CQ_QuickMatching));
		}
	};
}
