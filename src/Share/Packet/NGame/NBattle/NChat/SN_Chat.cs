/*
 * Packed chat message carrying a sender id, a type byte, a 25-character nickname and 256-character
 * text.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NChat
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Chat
    {
        public uint crc;

        public ushort frame;

        public ushort size;

        public uint key;

        public uint code;

        public ushort wUID;

        public byte byType;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
        public string strNick;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strChat;

        public static readonly uint dwCode = NPacketCode.NBalttle.NChat | 17;

        /// <summary>
        /// Marshal.SizeOf counts the inline strings, so with the default ANSI character set the
        /// size is 16 + 2 + 1 + 25 + 256 = 300.
        /// </summary>
        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(SN_Chat));
        }
    };
}
