/*
 * Defines a weapon skin upgrade cost row for ZeroFormatter, with Weapon_Skin_Upgrade_CostList
 * holding the table under key 0; all four columns are ints at fixed keys.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattableAttribute]
    public class Weapon_Skin_Upgrade_Cost
    {
		[IndexAttribute(0)]
        public virtual int            Weapon_Grade_Cost_Idx { get; set; } // Weapon_Grade_Cost_Idx

		[IndexAttribute(1)]
		public virtual int            Item_Type_Idx { get; set; } // Item_Type_Idx

		[IndexAttribute(2)]
		public virtual int            Up_Grade_Cost { get; set; } // Up_Grade_Cost

		/// <summary>
		/// Key 3 is the last; a new column should take key 4 so existing keys keep their meaning.
		/// </summary>
		[IndexAttribute(3)]
		public virtual int            Need_Shard { get; set; } // Need_Shard

	}
	
    [ZeroFormattableAttribute]
    public class Weapon_Skin_Upgrade_CostList
    {
        [IndexAttribute(0)]
        public virtual List<Weapon_Skin_Upgrade_Cost> DataList { get; set; }
    }
}
