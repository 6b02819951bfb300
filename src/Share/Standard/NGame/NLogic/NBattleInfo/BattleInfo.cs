/*
 * Packed battle state records for marshalling: a single attack result with per-buff arrays, HP and
 * MP values, and level, experience and skill-slot data.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NLogic.NBattleInfo
{
	/// <summary>
	/// Traced layout: dwDamage 0, dwExtraDamage 4, dwRemainHP 8, skillIndex 12, then four bytes 16
	/// to 19, buffIDs 20 to 29, buffLevels 30 to 39, for 40 bytes in total.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AttackInfo
	{
		public uint dwDamage;
		public int dwExtraDamage;
		public uint dwRemainHP;
		public uint skillIndex;
		public byte skillLevel;
		public byte byCritical;
		public byte motionType;
		/// <summary>
		/// byDir is the only signed byte field, so it can carry negative values.
		/// </summary>
		public sbyte byDir;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
		public byte[] buffIDs;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
		public byte[] buffLevels;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Energy
	{
		public int dwCurrentHP;
		public int dwMaxHP;
		public int dwCurrentMP;
		public int dwMaxMP;
	}

	/// <summary>
	/// Traced layout: byLevel 0, nExp 1, nMaxExp 5, three bytes 9 to 11, bySkillSlot 12 to 16,
	/// bySkillLevel 17 to 21, for 22 bytes in total.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct LevelInfo
	{
		public byte byLevel;
		public int nExp;
		public int nMaxExp;
		public byte byPoint;
		public byte byDefLevel;
		public byte byAttLevel;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
		public byte[] bySkillSlot;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
		public byte[] bySkillLevel;
	}
}
