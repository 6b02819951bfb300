/*
 * Packed dungeon entry: a map set index plus two inline strings of 9 characters each, so each
 * holds at most 8 characters.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NLogic.NGroup
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct DungeonInfo
	{
		public uint wMapSetIndex;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string strStartTime;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string strEndTime;
	}
}
