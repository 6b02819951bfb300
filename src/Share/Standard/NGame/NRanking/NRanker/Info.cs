/*
 * Packed ranking entry for one ranker: account, two nickname forms, rank figures, win and loss
 * totals, and four equipment slots with two option rows.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NRanking.NRanker
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Info
    {
        public long llAccountNo;

        /// <summary>
        /// Each nickname buffer is 25 characters with a terminating null, which leaves at most 24
        /// characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
        public string strNickNameASCII;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
        public string strNickNameUTF8;

        public uint dwSequenceNo;
        public uint dwPoint;
        public uint dwRank;
        public ushort wLevel;
        public uint dwTotalWinCount;
        public uint dwTotalLoseCount;
        public uint dwCardHeroIndex;
        public byte byInchantCount;
        public byte byTranscendCount;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] arrEquipItem;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] arrEquipItemInchant;

        /// <summary>
        /// Option indices are 4-byte ints while their values are 2-byte shorts, so each index/value
        /// pair takes 6 bytes per slot.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] arrOptionIndex_1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public short[] arrOptionValue_1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] arrOptionIndex_2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public short[] arrOptionValue_2;
    }
}
