/*
 * Serializable row of eight int gacha settings keyed by Gacha_Idx. It holds Sell_Cost beside
 * Oroginal_Cost and a Discount_Rate, the Gacha_Count, the ticket value, and the daily free gacha
 * count with its refresh time. The class only stores these values and derives none of them from
 * the others.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Gacha_Base_Table
	{
		
		public Gacha_Base_Table()
		{
		}

		// Gacha_Idx
		[Index(0)]
		public virtual int Gacha_Idx { get; set; }

		// Sell_Cost
		[Index(1)]
		public virtual int Sell_Cost { get; set; }

		// Discount_Rate
		[Index(2)]
		public virtual int Discount_Rate { get; set; }

		// Oroginal_Cost
		[Index(3)]
		public virtual int Oroginal_Cost { get; set; }

		// Gacha_Count
		[Index(4)]
		public virtual int Gacha_Count { get; set; }

		// Ticket_Value
		[Index(5)]
		public virtual int Ticket_Value { get; set; }

		// Daily_Free_Gacha_Cnt
		[Index(6)]
		public virtual int Daily_Free_Gacha_Cnt { get; set; }

		// Refresh_Free_Gacha_Time
		[Index(7)]
		public virtual int Refresh_Free_Gacha_Time { get; set; }
	}
}
