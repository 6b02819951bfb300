/*
 * Packed message carrying one unit id.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NAction
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CQ_TagPlayer
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;

		public uint code;
		public ushort wUID;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 52;

		/// <summary>
		/// Writes code and size only. With Pack = 1 the size is 16 header bytes plus the 2-byte
		/// wUID, so 18.
		/// </summary>
		public void Build()
		{
			code = dwCode;
			size = (ushort)Marshal.SizeOf(typeof(CQ_TagPlayer));
		}
	};
}
