/*
 * Packed debug message with a unit id and an inline block of 50 ints.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NDebug
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_TestAction
	{
		public uint crc;

		public ushort frame;

		public ushort size;

		public uint key;

		public uint code;

		public ushort wUID;
		/// <summary>
		/// ByValArray stores all 50 ints inline as 200 bytes, so the struct marshals to 16 + 2 +
		/// 200 = 218.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
		public int[] testArr;

		public static readonly uint dwCode = NPacketCode.NBalttle.NDebug | 18;
	};
}
