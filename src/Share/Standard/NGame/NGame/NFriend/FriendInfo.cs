/*
 * Packed friend records for marshalling. FriendInfo holds identity, nickname and time strings,
 * level, PvP and PvG statistics and leader card equipment arrays. ProposalInfo embeds a whole
 * FriendInfo inline after an elapsed-seconds counter.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NGame.NFriend
{
	/// <summary>
	/// String offsets traced with Pack = 1: llAccountNo 0, ASCII nickname 8, UTF8 nickname 33, last
	/// connect time 58, the two 9-character strings at 71 and 80, and wLevel 89.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct FriendInfo
	{
		public long llAccountNo;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
		public string strNickNameASCII;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
		public string strNickNameUTF8;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
		public string strLastConnectTime;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string strWithGameTime;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string strLastGivePoint;
		public ushort wLevel;
		public int dwPvPRank;
		public int dwPvPPoint;
		public ushort dwPvPWinCount;
		public ushort dwPvPLoseCount;
		public int dwPvGRank;
		public int dwPvGPoint;
		public ushort dwPvGWinCount;
		public ushort dwPvGLoseCount;
		public int dwCardHeroIndex;
		public byte byCardLevel;
		public byte byTranscendCount;
		public byte byInchantCount;
		public int dwInfiniteIndex;
		/// <summary>
		/// Each ByValArray is inlined with 4 elements: int arrays take 16 bytes each and short
		/// arrays take 8, so the six arrays occupy 80 bytes together.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public int[] arrLeaderCardEquipItem;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public int[] arrLeaderCardEquipItemInchant;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public int[] arrOptionIndex_1;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public short[] arrOptionValue_1;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public int[] arrOptionIndex_2;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public short[] arrOptionValue_2;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ProposalInfo
	{
		public int dwElapsedSec;
		/// <summary>
		/// Because FriendInfo is a struct, its bytes follow dwElapsedSec directly at offset 4
		/// rather than being referenced.
		/// </summary>
		public FriendInfo stFriendInfo;
	}
}
