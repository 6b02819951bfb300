/*
 * Wraps a guild name as one inline 29-character field, so at most 28 characters survive
 * marshalling.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NLogic.NGroup
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GuildName
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 29)]
        public string strGuildNameUTF8;
    }
}
