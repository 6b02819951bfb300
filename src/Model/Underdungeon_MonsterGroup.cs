/*
 * Defines a monster group row for ZeroFormatter, with Underdungeon_MonsterGroupList holding the
 * table under key 0. After the identifier and Monster_Cnt, the row holds ten fixed monster slots
 * instead of a list, each made of a level, a monster index, a skill level and a drop item index,
 * always in that key order. Because the slots are flat properties, code reading them has to go
 * through the numbered names one by one. Every Index number is a fixed position in the serialized
 * data, so renumbering any of them changes how stored tables are read.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattableAttribute]
    public class Underdungeon_MonsterGroup
    {
		/// <summary>
		/// Key 0 holds the group's identifier; every key from 2 onward belongs to a slot.
		/// </summary>
		[IndexAttribute(0)]
        public virtual int            Monster_Group_Idx { get; set; } // Monster_Group_Idx

		/// <summary>
		/// Stored apart from the slots; nothing in this class ties it to how many of the ten slots
		/// are filled, so the two can disagree.
		/// </summary>
		[IndexAttribute(1)]
		public virtual int            Monster_Cnt { get; set; } // Monster_Cnt

		/// <summary>
		/// Slot n occupies keys 4n-2 through 4n+1: level, monster index, skill level, drop item
		/// index. Slot 1 is therefore keys 2 to 5.
		/// </summary>
		[IndexAttribute(2)]
		public virtual int            Monster_Level_1 { get; set; } // Monster_Level_1

		[IndexAttribute(3)]
		public virtual int            Monster_Idx_1 { get; set; } // Monster_Idx_1

		[IndexAttribute(4)]
		public virtual int            Monster_Skill_Level_1 { get; set; } // Monster_Skill_Level_1

		[IndexAttribute(5)]
		public virtual int            Monster_Drop_Item_Idx_1 { get; set; } // Monster_Drop_Item_Idx_1

		[IndexAttribute(6)]
		public virtual int            Monster_Level_2 { get; set; } // Monster_Level_2

		[IndexAttribute(7)]
		public virtual int            Monster_Idx_2 { get; set; } // Monster_Idx_2

		[IndexAttribute(8)]
		public virtual int            Monster_Skill_Level_2 { get; set; } // Monster_Skill_Level_2

		[IndexAttribute(9)]
		public virtual int            Monster_Drop_Item_Idx_2 { get; set; } // Monster_Drop_Item_Idx_2

		/// <summary>
		/// Slot 3 is keys 10 to 13, again with level first and drop item index last.
		/// </summary>
		[IndexAttribute(10)]
		public virtual int            Monster_Level_3 { get; set; } // Monster_Level_3

		[IndexAttribute(11)]
		public virtual int            Monster_Idx_3 { get; set; } // Monster_Idx_3

		[IndexAttribute(12)]
		public virtual int            Monster_Skill_Level_3 { get; set; } // Monster_Skill_Level_3

		[IndexAttribute(13)]
		public virtual int            Monster_Drop_Item_Idx_3 { get; set; } // Monster_Drop_Item_Idx_3

		/// <summary>
		/// Slot 4 begins here at key 14, which matches 4 times 4 minus 2.
		/// </summary>
		[IndexAttribute(14)]
		public virtual int            Monster_Level_4 { get; set; } // Monster_Level_4

		[IndexAttribute(15)]
		public virtual int            Monster_Idx_4 { get; set; } // Monster_Idx_4

		[IndexAttribute(16)]
		public virtual int            Monster_Skill_Level_4 { get; set; } // Monster_Skill_Level_4

		[IndexAttribute(17)]
		public virtual int            Monster_Drop_Item_Idx_4 { get; set; } // Monster_Drop_Item_Idx_4

		[IndexAttribute(18)]
		public virtual int            Monster_Level_5 { get; set; } // Monster_Level_5

		[IndexAttribute(19)]
		public virtual int            Monster_Idx_5 { get; set; } // Monster_Idx_5

		[IndexAttribute(20)]
		public virtual int            Monster_Skill_Level_5 { get; set; } // Monster_Skill_Level_5

		[IndexAttribute(21)]
		public virtual int            Monster_Drop_Item_Idx_5 { get; set; } // Monster_Drop_Item_Idx_5

		[IndexAttribute(22)]
		public virtual int            Monster_Level_6 { get; set; } // Monster_Level_6

		[IndexAttribute(23)]
		public virtual int            Monster_Idx_6 { get; set; } // Monster_Idx_6

		[IndexAttribute(24)]
		public virtual int            Monster_Skill_Level_6 { get; set; } // Monster_Skill_Level_6

		[IndexAttribute(25)]
		public virtual int            Monster_Drop_Item_Idx_6 { get; set; } // Monster_Drop_Item_Idx_6

		/// <summary>
		/// Slot 7 spans keys 26 to 29; inserting a field into an earlier slot would renumber this
		/// and every later slot.
		/// </summary>
		[IndexAttribute(26)]
		public virtual int            Monster_Level_7 { get; set; } // Monster_Level_7

		[IndexAttribute(27)]
		public virtual int            Monster_Idx_7 { get; set; } // Monster_Idx_7

		[IndexAttribute(28)]
		public virtual int            Monster_Skill_Level_7 { get; set; } // Monster_Skill_Level_7

		[IndexAttribute(29)]
		public virtual int            Monster_Drop_Item_Idx_7 { get; set; } // Monster_Drop_Item_Idx_7

		[IndexAttribute(30)]
		public virtual int            Monster_Level_8 { get; set; } // Monster_Level_8

		[IndexAttribute(31)]
		public virtual int            Monster_Idx_8 { get; set; } // Monster_Idx_8

		[IndexAttribute(32)]
		public virtual int            Monster_Skill_Level_8 { get; set; } // Monster_Skill_Level_8

		[IndexAttribute(33)]
		public virtual int            Monster_Drop_Item_Idx_8 { get; set; } // Monster_Drop_Item_Idx_8

		[IndexAttribute(34)]
		public virtual int            Monster_Level_9 { get; set; } // Monster_Level_9

		[IndexAttribute(35)]
		public virtual int            Monster_Idx_9 { get; set; } // Monster_Idx_9

		[IndexAttribute(36)]
		public virtual int            Monster_Skill_Level_9 { get; set; } // Monster_Skill_Level_9

		[IndexAttribute(37)]
		public virtual int            Monster_Drop_Item_Idx_9 { get; set; } // Monster_Drop_Item_Idx_9

		[IndexAttribute(38)]
		public virtual int            Monster_Level_10 { get; set; } // Monster_Level_10

		[IndexAttribute(39)]
		public virtual int            Monster_Idx_10 { get; set; } // Monster_Idx_10

		[IndexAttribute(40)]
		public virtual int            Monster_Skill_Level_10 { get; set; } // Monster_Skill_Level_10

		/// <summary>
		/// Key 41 closes slot 10; any added column should use key 42 or higher so the existing slot
		/// layout keeps its numbers.
		/// </summary>
		[IndexAttribute(41)]
		public virtual int            Monster_Drop_Item_Idx_10 { get; set; } // Monster_Drop_Item_Idx_10

	}
	
    [ZeroFormattableAttribute]
    public class Underdungeon_MonsterGroupList
    {
        [IndexAttribute(0)]
        public virtual List<Underdungeon_MonsterGroup> DataList { get; set; }
    }
}
