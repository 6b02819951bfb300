/*
 * Serializable row of five ints for an event gacha, keyed by Event_Gacha_Idx and
 * Gacha_Event_Value, with Sell_Cost, Oroginal_Cost and Gacha_Count. Unlike Gacha_Base_Table, it
 * has no discount or free gacha fields.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Gacha_Event_Table
	{
		
		public Gacha_Event_Table()
		{
		}

		// Event_Gacha_Idx
		[Index(0)]
		public virtual int Event_Gacha_Idx { get; set; }

		// Gacha_Event_Value
		[Index(1)]
		public virtual int Gacha_Event_Value { get; set; }

		// Sell_Cost
		[Index(2)]
		public virtual int Sell_Cost { get; set; }

		// Oroginal_Cost
		[Index(3)]
		public virtual int Oroginal_Cost { get; set; }

		// Gacha_Count
		[Index(4)]
		public virtual int Gacha_Count { get; set; }
	}
}
