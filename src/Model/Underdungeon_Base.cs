/*
 * Defines one underdungeon stage row for ZeroFormatter, and Underdungeon_BaseList wraps a whole
 * table of rows as a list under key 0. Each Index number fixes where a property sits in the
 * serialized bytes, so reordering or reusing a number makes existing data load into the wrong
 * properties. Properties stay virtual because ZeroFormatter requires it for the types it generates
 * during deserialization.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattableAttribute]
    public class Underdungeon_Base
    {
		/// <summary>
		/// Keys run 0 through 16 with no gaps; a new column should take key 17 rather than shift an
		/// existing one.
		/// </summary>
		[IndexAttribute(0)]
        public virtual int            Stage_Idx { get; set; } // Identifier

		[IndexAttribute(1)]
		public virtual int            Stage_Next { get; set; } // Auto_Next_Stage

		[IndexAttribute(2)]
		public virtual int            Stage_Floor { get; set; } // Stage_Floor

		[IndexAttribute(3)]
		public virtual int            Special_Item_Deploy { get; set; } // Special_Item_Deployment

		[IndexAttribute(4)]
		public virtual int            Stage_Type_Idx { get; set; } // Time_Limit_Idx

		[IndexAttribute(5)]
		public virtual int            Stage_Time { get; set; } // Time_Limit_Value

		[IndexAttribute(6)]
		public virtual int            Stage_buff_Idx_1 { get; set; } // Limit_Buff_Idx1

		[IndexAttribute(7)]
		public virtual int            Stage_buff_Value1 { get; set; } // Limit_Buff_Idx_Value1

		[IndexAttribute(8)]
		public virtual int            Stage_buff_Idx_2 { get; set; } // Limit_Buff_Idx2

		[IndexAttribute(9)]
		public virtual int            Stage_buff_Value2 { get; set; } // Limit_Buff_Idx_Value2

		[IndexAttribute(10)]
		public virtual int            Recommend_Hero_Role_Idx { get; set; } // Recommend_HeroRole_Idx

		/// <summary>
		/// This is the only decimal column, so its encoded width differs from the int columns;
		/// changing its type breaks reading stored tables.
		/// </summary>
		[IndexAttribute(11)]
		public virtual decimal            Recommend_Combatpw { get; set; } // Recommend_Stage_CombatPower

		[IndexAttribute(12)]
		public virtual string            Map_Bundle_Name { get; set; } // Stage_Asset_Bundle

		[IndexAttribute(13)]
		public virtual string            UnderDungeon_Stage_Map_Resource { get; set; } // Stage_Asset_Resource

		[IndexAttribute(14)]
		public virtual string            BG_Resource { get; set; } // Background_Image_Resource

		[IndexAttribute(15)]
		public virtual string            Bg_Bundle_Name { get; set; } // Background_Image_Bundle

		[IndexAttribute(16)]
		public virtual int            Stage_Bgm_Idx { get; set; } // Stage_Bgm_Idx

	}
	
    [ZeroFormattableAttribute]
    public class Underdungeon_BaseList
    {
        [IndexAttribute(0)]
        public virtual List<Underdungeon_Base> DataList { get; set; }
    }
}
