/*
 * Fixed-layout clan records for marshalling: clan summary, clan member, member online info, rank,
 * signup entry and signup request. Each struct uses Sequential layout with Pack = 1, so fields sit
 * back to back in declaration order with no padding. Each ByValTStr field is an inline
 * fixed-length character buffer of SizeConst slots rather than a pointer.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NClan.NData
{
	/// <summary>
	/// Offsets traced under the default ANSI marshalling: nClanNo 0, clan name 4 (31 bytes),
	/// dwClanLevel 35, dwClanPoint 39, member count 43, wMark_1 44, wMark_2 46, the four gain
	/// levels 48 to 51, eJoin 52.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Clan
	{
		public int nClanNo;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
		public string strClanNameUTF8;
		public int dwClanLevel;
		public int dwClanPoint;
		public byte byCurrentMemberCount;
		public ushort wMark_1;
		public ushort wMark_2;
		public byte byChampExpGainLevel;
		public byte byGoldGainLevel;
		public byte byChampGainLevel;
		public byte byEquipGainLevel;
		public E_Join.Enum eJoin;
		public long llMastellAccountNo;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
		public string strClanNoticeUTF8;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
		public string strMasterNickUTF8;
	}

	/// <summary>
	/// With no padding, llAccountNo starts at 4, byPlayerLevel at 12, dwCardIndex at 13 and eGrade
	/// at 17.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Clanner
	{
		public int nClanNo;
		public long llAccountNo;
		public byte byPlayerLevel;
		public int dwCardIndex;
		public E_Grade.Enum eGrade;
		public int dwPoint;
		public ushort wPlayCount;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
		public string strNickNameUTF8;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
		public string stLastConnectTime;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
		public string stLastPlayTime;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ClannerOnlineInfo
	{
		public byte byPlayerLevel;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct RankInfo
	{
		public int dwPoint;
		public int dwRank;
	}

	/// <summary>
	/// Carries both an ANSI and a UTF8 nickname slot, each 25 characters inline, one after the
	/// other.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Signup
	{
		public int dwSignupIndex;
		public long llAccountNo;
		public byte byPlayerLevel;
		public int dwCardIndex;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
		public string strNickNameANSI;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
		public string strNickNameUTF8;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SignupReq
	{
		public int nClanNo;
		public long llAccountNo;
		public byte byPlayerLevel;
		public int dwCardIndex;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
		public string strNickNameUTF8;
	}
}
