/*
 * Packed debug request carrying a single fixed 901-character text field.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NDebug
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CQ_Command
	{
		public uint crc;

		public ushort frame;

		public ushort size;

		public uint key;

		public uint code;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 901)]
		public string strData;

		public static readonly uint dwCode = NPacketCode.NBalttle.NDebug | 48;

		/// <summary>
		/// Marshal.SizeOf includes the inline text block, giving 16 + 901 = 917 bytes under the
		/// default ANSI character set.
		/// </summary>
		public void Build()
		{
			code = dwCode;
			size = (ushort)Marshal.SizeOf(typeof(CQ_Command));
		}
	};
}
