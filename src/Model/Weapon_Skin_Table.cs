/*
 * Defines one weapon skin row for ZeroFormatter, with Weapon_Skin_TableList holding the table
 * under key 0. It combines identity, asset lookup strings and shop selling fields, each at a fixed
 * index that stored data depends on.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattableAttribute]
    public class Weapon_Skin_Table
    {
		[IndexAttribute(0)]
        public virtual int            Weapon_Skin_Idx { get; set; } // Weapon_Skin_idx

		[IndexAttribute(1)]
		public virtual int            Hero_Idx { get; set; } // Hero_idx

		[IndexAttribute(2)]
		public virtual int            Material_Item_Idx { get; set; } // 영웅무기 확률별 획득조각 Item_Idx 

		/// <summary>
		/// Keys 3 to 5 are the only string columns; the rest are ints.
		/// </summary>
		[IndexAttribute(3)]
		public virtual string            Weapon_AssetBundle { get; set; } // 무기 에셋 번들 

		[IndexAttribute(4)]
		public virtual string            Weapon_Resource { get; set; } // 무기 에셋 리소스 

		[IndexAttribute(5)]
		public virtual string            Weapon_Icon { get; set; } // 무기 아이콘 

		[IndexAttribute(6)]
		public virtual int            Weapon_Skin_Type { get; set; } // 총 등급 (DataSheet Data['총-등급'])

		/// <summary>
		/// Selling fields occupy keys 7 through 13; cost, discount rate and original cost are
		/// stored separately and nothing here computes one from another.
		/// </summary>
		[IndexAttribute(7)]
		public virtual int            Sell_Count { get; set; } // Sell_Count

		[IndexAttribute(8)]
		public virtual int            Sell_Money_Type { get; set; } // Sell_Money_Type

		[IndexAttribute(9)]
		public virtual int            Sell_Cost { get; set; } // Sell_Cost

		[IndexAttribute(10)]
		public virtual int            Sell_Discount_Rate { get; set; } // Sell_Discount_Rate

		[IndexAttribute(11)]
		public virtual int            Sell_Oroginal_Cost { get; set; } // Sell_Oroginal_Cost

		[IndexAttribute(12)]
		public virtual int            Limited_Buy { get; set; } // Limited_Buy

		/// <summary>
		/// Key 13 is the last; new columns should start at key 14.
		/// </summary>
		[IndexAttribute(13)]
		public virtual int            Sales_Left_Icon_Type { get; set; } // Sales_Left_Icon_Type

	}
	
    [ZeroFormattableAttribute]
    public class Weapon_Skin_TableList
    {
        [IndexAttribute(0)]
        public virtual List<Weapon_Skin_Table> DataList { get; set; }
    }
}
