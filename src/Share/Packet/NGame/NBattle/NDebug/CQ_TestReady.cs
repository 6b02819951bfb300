/*
 * Packed debug request with no body, so only the header is sent.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NDebug
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CQ_TestReady
	{
		public uint crc;

		public ushort frame;

		public ushort size;

		public uint key;

		public uint code;

		public static readonly uint dwCode = NPacketCode.NBalttle.NDebug | 32;

		/// <summary>
		/// With no body fields, the size comes out as the 16 header bytes.
		/// </summary>
		public void Build()
		{
			code = dwCode;
			size = (ushort)Marshal.SizeOf(typeof(CQ_TestReady));
		}
	};
}
