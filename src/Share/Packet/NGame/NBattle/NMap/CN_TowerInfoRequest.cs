/*
 * Packed request with no body, sent as its header alone.
 */
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NGroup;

namespace Share.Packet.NGame.NBattle.NMap
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CN_TowerInfoRequest
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;

		public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 40;

		/// <summary>
		/// With no body, Build sets the size to 16 and the code to NMap | 40.
		/// </summary>
		public void Build()
		{
			code = dwCode;
			size = (ushort)Marshal.SizeOf(typeof(CN_TowerInfoRequest));
		}
	};
}
