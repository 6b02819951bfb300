/*
 * Packed message holding one frame number. Build stamps its code and size, and Marshal.SizeOf
 * gives 16 header bytes plus 2, so 18.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NAction
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CN_Frame
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;

		public uint code;
		public ushort wFrame;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 112;

		public void Build()
		{
			code = dwCode;
			size = (ushort)Marshal.SizeOf(typeof(CN_Frame));
		}
	};
}
