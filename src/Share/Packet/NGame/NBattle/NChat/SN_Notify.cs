/*
 * Packed notice message whose only body is a fixed 513-character string field. The struct
 * therefore marshals to 16 + 513 = 529 bytes.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NChat
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_Notify
	{
		public uint crc;

		public ushort frame;

		public ushort size;

		public uint key;

		public uint code;


		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
		public string strNotifyUTF8;

		public static readonly uint dwCode = NPacketCode.NBalttle.NChat | 1;
	};
}
