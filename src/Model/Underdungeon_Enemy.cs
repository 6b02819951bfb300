/*
 * Defines one stage's enemy row for ZeroFormatter, with Underdungeon_EnemyList holding the table
 * under key 0. Up to five monster groups are stored as fixed numbered slots rather than as a list.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattableAttribute]
    public class Underdungeon_Enemy
    {
		[IndexAttribute(0)]
        public virtual int            Stage_Idx { get; set; } // Stage_Idx

		/// <summary>
		/// Each slot is a string Expose column followed by an int group index, so slot n uses keys
		/// 2n-1 and 2n; slot 3, for example, is keys 5 and 6.
		/// </summary>
		[IndexAttribute(1)]
		public virtual string            Monster_Group_Expose_1 { get; set; } // Monster_Group_Expose_1

		[IndexAttribute(2)]
		public virtual int            Monster_Group_Idx_1 { get; set; } // Monster_Group_Idx_1

		[IndexAttribute(3)]
		public virtual string            Monster_Group_Expose_2 { get; set; } // Monster_Group_Expose_2

		[IndexAttribute(4)]
		public virtual int            Monster_Group_Idx_2 { get; set; } // Monster_Group_Idx_2

		[IndexAttribute(5)]
		public virtual string            Monster_Group_Expose_3 { get; set; } // Monster_Group_Expose_3

		[IndexAttribute(6)]
		public virtual int            Monster_Group_Idx_3 { get; set; } // Monster_Group_Idx_3

		[IndexAttribute(7)]
		public virtual string            Monster_Group_Expose_4 { get; set; } // Monster_Group_Expose_4

		[IndexAttribute(8)]
		public virtual int            Monster_Group_Idx_4 { get; set; } // Monster_Group_Idx_4

		[IndexAttribute(9)]
		public virtual string            Monster_Group_Expose_5 { get; set; } // Monster_Group_Expose_5

		/// <summary>
		/// Slot 5 ends at key 10; a sixth slot would need keys 11 and 12 so the existing ones keep
		/// their numbers.
		/// </summary>
		[IndexAttribute(10)]
		public virtual int            Monster_Group_Idx_5 { get; set; } // Monster_Group_Idx_5

	}
	
    [ZeroFormattableAttribute]
    public class Underdungeon_EnemyList
    {
        [IndexAttribute(0)]
        public virtual List<Underdungeon_Enemy> DataList { get; set; }
    }
}
