/*
 * Holds one row of a monster group table as a ZeroFormatter-serializable record, and
 * Daily_MonsterGroupList stores these rows. The group index and Monster_Cnt come first. The row
 * then carries exactly ten fixed monster slots, each a block of four ints: level, monster index,
 * skill level and drop item index. Slot n takes serialization indexes 2 + 4(n - 1) through 5 + 4(n
 * - 1), so slot 3 uses 10 through 13 and slot 10 ends the record at 41. All ten slots are written
 * whatever value Monster_Cnt holds.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	/// <summary>
	/// ZeroFormatter needs every serialized member to be virtual, because on read it builds a
	/// subclass that overrides the properties and pulls each value from the byte buffer on demand.
	/// The Index numbers, not the property names or their order in the source, decide where a value
	/// sits in the data. A property can therefore be renamed freely, but renumbering, reusing or
	/// removing an index breaks data written with the old layout. A new field should take index 42.
	/// </summary>
	[ZeroFormattable]
	public class Daily_MonsterGroup
	{
		
		/// <summary>
		/// The serializer needs this public parameterless constructor; it sets nothing, so a
		/// freshly built row has every field at 0.
		/// </summary>
		public Daily_MonsterGroup()
		{
		}

		// Monster_Group_Idx
		[Index(0)]
		public virtual int Monster_Group_Idx { get; set; }

		// Monster_Cnt
		[Index(1)]
		public virtual int Monster_Cnt { get; set; }

		// Monster_Level_1
		[Index(2)]
		public virtual int Monster_Level_1 { get; set; }

		// Monster_Idx_1
		[Index(3)]
		public virtual int Monster_Idx_1 { get; set; }

		// Monster_Skill_Level_1
		[Index(4)]
		public virtual int Monster_Skill_Level_1 { get; set; }

		// Monster_Drop_Item_Idx_1
		[Index(5)]
		public virtual int Monster_Drop_Item_Idx_1 { get; set; }

		// Monster_Level_2
		[Index(6)]
		public virtual int Monster_Level_2 { get; set; }

		// Monster_Idx_2
		[Index(7)]
		public virtual int Monster_Idx_2 { get; set; }

		// Monster_Skill_Level_2
		[Index(8)]
		public virtual int Monster_Skill_Level_2 { get; set; }

		// Monster_Drop_Item_Idx_2
		[Index(9)]
		public virtual int Monster_Drop_Item_Idx_2 { get; set; }

		// Monster_Level_3
		[Index(10)]
		public virtual int Monster_Level_3 { get; set; }

		// Monster_Idx_3
		[Index(11)]
		public virtual int Monster_Idx_3 { get; set; }

		// Monster_Skill_Level_3
		[Index(12)]
		public virtual int Monster_Skill_Level_3 { get; set; }

		// Monster_Drop_Item_Idx_3
		[Index(13)]
		public virtual int Monster_Drop_Item_Idx_3 { get; set; }

		// Monster_Level_4
		[Index(14)]
		public virtual int Monster_Level_4 { get; set; }

		// Monster_Idx_4
		[Index(15)]
		public virtual int Monster_Idx_4 { get; set; }

		// Monster_Skill_Level_4
		[Index(16)]
		public virtual int Monster_Skill_Level_4 { get; set; }

		// Monster_Drop_Item_Idx_4
		[Index(17)]
		public virtual int Monster_Drop_Item_Idx_4 { get; set; }

		// Monster_Level_5
		[Index(18)]
		public virtual int Monster_Level_5 { get; set; }

		// Monster_Idx_5
		[Index(19)]
		public virtual int Monster_Idx_5 { get; set; }

		// Monster_Skill_Level_5
		[Index(20)]
		public virtual int Monster_Skill_Level_5 { get; set; }

		// Monster_Drop_Item_Idx_5
		[Index(21)]
		public virtual int Monster_Drop_Item_Idx_5 { get; set; }

		// Monster_Level_6
		[Index(22)]
		public virtual int Monster_Level_6 { get; set; }

		// Monster_Idx_6
		[Index(23)]
		public virtual int Monster_Idx_6 { get; set; }

		// Monster_Skill_Level_6
		[Index(24)]
		public virtual int Monster_Skill_Level_6 { get; set; }

		// Monster_Drop_Item_Idx_6
		[Index(25)]
		public virtual int Monster_Drop_Item_Idx_6 { get; set; }

		// Monster_Level_7
		[Index(26)]
		public virtual int Monster_Level_7 { get; set; }

		// Monster_Idx_7
		[Index(27)]
		public virtual int Monster_Idx_7 { get; set; }

		// Monster_Skill_Level_7
		[Index(28)]
		public virtual int Monster_Skill_Level_7 { get; set; }

		// Monster_Drop_Item_Idx_7
		[Index(29)]
		public virtual int Monster_Drop_Item_Idx_7 { get; set; }

		// Monster_Level_8
		[Index(30)]
		public virtual int Monster_Level_8 { get; set; }

		// Monster_Idx_8
		[Index(31)]
		public virtual int Monster_Idx_8 { get; set; }

		// Monster_Skill_Level_8
		[Index(32)]
		public virtual int Monster_Skill_Level_8 { get; set; }

		// Monster_Drop_Item_Idx_8
		[Index(33)]
		public virtual int Monster_Drop_Item_Idx_8 { get; set; }

		// Monster_Level_9
		[Index(34)]
		public virtual int Monster_Level_9 { get; set; }

		// Monster_Idx_9
		[Index(35)]
		public virtual int Monster_Idx_9 { get; set; }

		// Monster_Skill_Level_9
		[Index(36)]
		public virtual int Monster_Skill_Level_9 { get; set; }

		// Monster_Drop_Item_Idx_9
		[Index(37)]
		public virtual int Monster_Drop_Item_Idx_9 { get; set; }

		// Monster_Level_10
		[Index(38)]
		public virtual int Monster_Level_10 { get; set; }

		// Monster_Idx_10
		[Index(39)]
		public virtual int Monster_Idx_10 { get; set; }

		// Monster_Skill_Level_10
		[Index(40)]
		public virtual int Monster_Skill_Level_10 { get; set; }

		// Monster_Drop_Item_Idx_10
		[Index(41)]
		public virtual int Monster_Drop_Item_Idx_10 { get; set; }
	}
}
