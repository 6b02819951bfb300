/*
 * Packed debug message with a state byte and a signed 16-bit direction.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NDebug
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CN_TestAction
	{
		public uint crc;

		public ushort frame;

		public ushort size;

		public uint key;

		public uint code;

		public byte byState;

		public short wDir;

		public static readonly uint dwCode = NPacketCode.NBalttle.NDebug | 17;

		/// <summary>
		/// Sets code and size. The size is 16 + 1 + 2 = 19, since Pack = 1 leaves no padding.
		/// </summary>
		public void Build()
		{
			code = dwCode;
			size = (ushort)Marshal.SizeOf(typeof(CN_TestAction));
		}
	};
}
