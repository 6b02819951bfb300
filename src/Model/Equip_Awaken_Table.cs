/*
 * Serializable row for one equipment awakening step, keyed by Awaken_Index and narrowed by
 * element, role, sub type, part and Awaken_Step. It lists its costs as item index and count pairs
 * plus Cost_Gold, and it adds two stat type and value pairs and a Power_Value. The two stat values
 * are floats while every other field is an int. Changing any field's type alters the stored layout
 * and breaks data written before the change.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Equip_Awaken_Table
	{
		
		public Equip_Awaken_Table()
		{
		}

		// Awaken_Index
		[Index(0)]
		public virtual int Awaken_Index { get; set; }

		// Hero_Element_Idx
		[Index(1)]
		public virtual int Hero_Element_Idx { get; set; }

		// Hero_Role_Idx
		[Index(2)]
		public virtual int Hero_Role_Idx { get; set; }

		// SubType_Idx
		[Index(3)]
		public virtual int SubType_Idx { get; set; }

		// Item_Parts_Idx
		[Index(4)]
		public virtual int Item_Parts_Idx { get; set; }

		// Awaken_Step
		[Index(5)]
		public virtual int Awaken_Step { get; set; }

		// Demand_Awaken_Stone_Idx
		[Index(6)]
		public virtual int Demand_Awaken_Stone_Idx { get; set; }

		// Demand_Awaken_Stone_Count
		[Index(7)]
		public virtual int Demand_Awaken_Stone_Count { get; set; }

		// Cost_Gold
		[Index(8)]
		public virtual int Cost_Gold { get; set; }

		// Demand_Key_Item_Idx
		[Index(9)]
		public virtual int Demand_Key_Item_Idx { get; set; }

		// Demand_Key_Item_Count
		[Index(10)]
		public virtual int Demand_Key_Item_Count { get; set; }

		// Stat_Type1
		[Index(11)]
		public virtual int Stat_Type1 { get; set; }

		// Stat_Value1
		[Index(12)]
		public virtual float Stat_Value1 { get; set; }

		// Stat_Type2
		[Index(13)]
		public virtual int Stat_Type2 { get; set; }

		// Stat_Value2
		[Index(14)]
		public virtual float Stat_Value2 { get; set; }

		// Power_Value
		[Index(15)]
		public virtual int Power_Value { get; set; }
	}
}
