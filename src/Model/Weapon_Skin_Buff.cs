/*
 * Defines a weapon skin buff row for ZeroFormatter, with Weapon_Skin_BuffList holding the table
 * under key 0.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattableAttribute]
    public class Weapon_Skin_Buff
    {
		[IndexAttribute(0)]
        public virtual int            Hero_Idx { get; set; } // Hero_Idx

		[IndexAttribute(1)]
		public virtual int            Total_Weapon_Grade { get; set; } // Total_Weapon_Grade

		[IndexAttribute(2)]
		public virtual int            Weapon_Buff_P_Skill_Idx { get; set; } // Weapon_Buff_P_Skill_Idx

		/// <summary>
		/// This is the only float column here; changing it to another numeric type alters the
		/// serialized form of stored tables.
		/// </summary>
		[IndexAttribute(3)]
		public virtual float            Power_Value { get; set; } // Power_Value

	}
	
    [ZeroFormattableAttribute]
    public class Weapon_Skin_BuffList
    {
        [IndexAttribute(0)]
        public virtual List<Weapon_Skin_Buff> DataList { get; set; }
    }
}
