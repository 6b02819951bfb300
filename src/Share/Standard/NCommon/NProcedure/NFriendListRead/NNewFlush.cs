/*
 * Packed class layout of 15 bytes with Ansi strings: an Int32, a UInt16 and an inline date string
 * of fixed 9 characters. It shares its name with the NNewFlush class in the parent namespace.
 */
using System;
using System.Runtime.InteropServices;


namespace Share.Standard.NCommon.NProcedure.NFriendListRead
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class NNewFlush
    {
        //! 친구 목록 요청수 =====================================================================
        public Int32 dwFriendMaxCount;

        //! 선물 요구 최대 횟수
        public UInt16 wFriendSendCount;

        //! 날짜 체크
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public String strDate;
    }
}
