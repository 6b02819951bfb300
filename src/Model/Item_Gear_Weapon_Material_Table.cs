/*
 * Describes one weapon-material item row, covering its grade, icon, gold and cash prices, and
 * grade-dependent display resources held as strings. A list wrapper ships all rows together.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// Index slots run from 0 to 10 with no gaps. The three price columns, Sell_Gold, Buy_Gold and
	/// Buy_Cash, are plain ints with no declared range.
	/// </summary>
	[ZeroFormattable]
	public class Item_Gear_Weapon_Material_Table
	{
		// Item_Idx(int)
		[Index(0)]
		public virtual int Item_Idx { get; set; }

		// Hero_StatsType_Idx(int)
		[Index(1)]
		public virtual int Hero_StatsType_Idx { get; set; }

		// Item_Type_Idx(int)
		[Index(2)]
		public virtual int Item_Type_Idx { get; set; }

		// Item_Grade_Idx(int)
		[Index(3)]
		public virtual int Item_Grade_Idx { get; set; }

		// Item_Icon_Name(string)
		[Index(4)]
		public virtual string Item_Icon_Name { get; set; }

		// Sell_Gold(int)
		[Index(5)]
		public virtual int Sell_Gold { get; set; }

		// Buy_Gold(int)
		[Index(6)]
		public virtual int Buy_Gold { get; set; }

		// Buy_Cash(int)
		[Index(7)]
		public virtual int Buy_Cash { get; set; }

		// Item_Grade_Color(string)
		[Index(8)]
		public virtual string Item_Grade_Color { get; set; }

		// Item_Grade_Frame_Resource(string)
		[Index(9)]
		public virtual string Item_Grade_Frame_Resource { get; set; }

		// Item_Grade_BG_Resource(string)
		[Index(10)]
		public virtual string Item_Grade_BG_Resource { get; set; }

	}

	/// <summary>
	/// Holds every material row under index 0, so the table is written and read as a single object.
	/// </summary>
	[ZeroFormattable]
	public class Item_Gear_Weapon_Material_TableList
	{
		// DataList
		[Index(0)]
		public virtual List<Item_Gear_Weapon_Material_Table> DataList { get; set; }
	}
}
