/*
 * Packed chat message with a type byte and a fixed 256-character text field.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NChat
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_Chat
    {
        public uint crc;

        public ushort frame;

        public ushort size;

        public uint key;

        public uint code;

        public byte byType;
        
		/// <summary>
		/// ByValTStr reserves a fixed inline block, so with the default ANSI character set
		/// Marshal.SizeOf gives 16 + 1 + 256 = 273.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strChat;

        public static readonly uint dwCode = NPacketCode.NBalttle.NChat | 16;

        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CN_Chat));
        }
    };
}
