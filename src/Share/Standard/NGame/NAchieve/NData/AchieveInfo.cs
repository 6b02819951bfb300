/*
 * Byte-packed achievement record for marshalling, with fields laid out in declaration order: type,
 * state, table index and total count.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NAchieve.NData
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AchieveInfo
	{
		public E_Type.Enum eType;
		public E_State.Enum eState;
		public uint dwTableIndex;
		public uint dwTotalCount;
	}
}
