/*
 * Describes one monster group as a ZeroFormatter record: an integer group key, a count, and ten
 * fixed slots of four integers each, giving the level, monster index, skill level and drop item
 * index. The [Index] numbers fix each property's position in the binary layout. They must stay
 * unique and unchanged once data has been written, or older serialized rows would load values into
 * the wrong properties.
 */
using ZeroFormatter;
using System;

namespace Model {
	/// <summary>
	/// ZeroFormatter requires serialized members to be public virtual properties, which is why
	/// every property in this class is declared virtual.
	/// </summary>
	[ZeroFormattable]
	public class Stage_MonsterGroup
	{
		[Index(0)]
		public virtual int Monster_Group_Idx { get; set; }

		/// <summary>
		/// Monster_Cnt is stored on its own; nothing in this class checks it against how many of
		/// the ten slots hold nonzero values.
		/// </summary>
		[Index(1)]
		public virtual int Monster_Cnt { get; set; }

		/// <summary>
		/// Slot n starts at Index 4n-2 and uses four consecutive indices in the order level,
		/// monster index, skill level, drop item. For example, slot 3 spans Index 10 through 13,
		/// and slot 10 ends at Index 41.
		/// </summary>
		[Index(2)]
		public virtual int Monster_Level_1 { get; set; }

		[Index(3)]
		public virtual int Monster_Idx_1 { get; set; }

		[Index(4)]
		public virtual int Monster_Skill_Level_1 { get; set; }

		[Index(5)]
		public virtual int Monster_Drop_Item_Idx_1 { get; set; }

		[Index(6)]
		public virtual int Monster_Level_2 { get; set; }

		[Index(7)]
		public virtual int Monster_Idx_2 { get; set; }

		[Index(8)]
		public virtual int Monster_Skill_Level_2 { get; set; }

		[Index(9)]
		public virtual int Monster_Drop_Item_Idx_2 { get; set; }

		[Index(10)]
		public virtual int Monster_Level_3 { get; set; }

		[Index(11)]
		public virtual int Monster_Idx_3 { get; set; }

		[Index(12)]
		public virtual int Monster_Skill_Level_3 { get; set; }

		[Index(13)]
		public virtual int Monster_Drop_Item_Idx_3 { get; set; }

		[Index(14)]
		public virtual int Monster_Level_4 { get; set; }

		[Index(15)]
		public virtual int Monster_Idx_4 { get; set; }

		[Index(16)]
		public virtual int Monster_Skill_Level_4 { get; set; }

		[Index(17)]
		public virtual int Monster_Drop_Item_Idx_4 { get; set; }

		[Index(18)]
		public virtual int Monster_Level_5 { get; set; }

		[Index(19)]
		public virtual int Monster_Idx_5 { get; set; }

		[Index(20)]
		public virtual int Monster_Skill_Level_5 { get; set; }

		[Index(21)]
		public virtual int Monster_Drop_Item_Idx_5 { get; set; }

		[Index(22)]
		public virtual int Monster_Level_6 { get; set; }

		[Index(23)]
		public virtual int Monster_Idx_6 { get; set; }

		[Index(24)]
		public virtual int Monster_Skill_Level_6 { get; set; }

		[Index(25)]
		public virtual int Monster_Drop_Item_Idx_6 { get; set; }

		[Index(26)]
		public virtual int Monster_Level_7 { get; set; }

		[Index(27)]
		public virtual int Monster_Idx_7 { get; set; }

		[Index(28)]
		public virtual int Monster_Skill_Level_7 { get; set; }

		[Index(29)]
		public virtual int Monster_Drop_Item_Idx_7 { get; set; }

		[Index(30)]
		public virtual int Monster_Level_8 { get; set; }

		[Index(31)]
		public virtual int Monster_Idx_8 { get; set; }

		[Index(32)]
		public virtual int Monster_Skill_Level_8 { get; set; }

		[Index(33)]
		public virtual int Monster_Drop_Item_Idx_8 { get; set; }

		[Index(34)]
		public virtual int Monster_Level_9 { get; set; }

		[Index(35)]
		public virtual int Monster_Idx_9 { get; set; }

		[Index(36)]
		public virtual int Monster_Skill_Level_9 { get; set; }

		[Index(37)]
		public virtual int Monster_Drop_Item_Idx_9 { get; set; }

		[Index(38)]
		public virtual int Monster_Level_10 { get; set; }

		[Index(39)]
		public virtual int Monster_Idx_10 { get; set; }

		[Index(40)]
		public virtual int Monster_Skill_Level_10 { get; set; }

		[Index(41)]
		public virtual int Monster_Drop_Item_Idx_10 { get; set; }

	}
}
