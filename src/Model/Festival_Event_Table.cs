/*
 * Serializable row for one festival event entry and its reward. It places the entry by event
 * index, event value, and day and tab categories. It states its clear condition as a type with a
 * Clear_Value and a Clear_Value_Max. It then gives one reward item by type, index and count, with
 * a Reward_Order. Every field is an int, at indexes 0 through 12.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Festival_Event_Table
	{
		
		public Festival_Event_Table()
		{
		}

		// Event_Idx
		[Index(0)]
		public virtual int Event_Idx { get; set; }

		// Event_Value
		[Index(1)]
		public virtual int Event_Value { get; set; }

		// Festival_Event_Idx
		[Index(2)]
		public virtual int Festival_Event_Idx { get; set; }

		// Quest_Day_Category
		[Index(3)]
		public virtual int Quest_Day_Category { get; set; }

		// Quest_Tab_Catagory
		[Index(4)]
		public virtual int Quest_Tab_Catagory { get; set; }

		// Clear_Type_Idx
		[Index(5)]
		public virtual int Clear_Type_Idx { get; set; }

		// Clear_Value
		[Index(6)]
		public virtual int Clear_Value { get; set; }

		// Clear_Value_Max
		[Index(7)]
		public virtual int Clear_Value_Max { get; set; }

		// Battle_Mode_Type_Idx
		[Index(8)]
		public virtual int Battle_Mode_Type_Idx { get; set; }

		// Reward_Order
		[Index(9)]
		public virtual int Reward_Order { get; set; }

		// Reward_Item_Type_Idx
		[Index(10)]
		public virtual int Reward_Item_Type_Idx { get; set; }

		// Reward_Item_Idx
		[Index(11)]
		public virtual int Reward_Item_Idx { get; set; }

		// Reward_Item_Cnt
		[Index(12)]
		public virtual int Reward_Item_Cnt { get; set; }
	}
}
