/*
 * Packed mail record: contents keep at most 200 characters and the deletion date at most 12,
 * because each inline buffer reserves one slot for the terminating null.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NMail.NData
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MailInfo
    {
        public uint dwSeqNo;
        public E_Type.Enum eType;
        public uint dwContentsIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 201)]
        public string strContents;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
        public string strDelDate;
    }
}
