/*
 * Serializable row for one free energy period. It holds an order number, start and end times kept
 * as strings rather than time values, the energy count given, and an item index and count to sell.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Give_Free_Energy
	{
		
		public Give_Free_Energy()
		{
		}

		// Give_Free_Energy_Order
		[Index(0)]
		public virtual int Give_Free_Energy_Order { get; set; }

		// Give_Free_Energy_Start_Time
		[Index(1)]
		public virtual string Give_Free_Energy_Start_Time { get; set; }

		// Give_Free_Energy_End_Time
		[Index(2)]
		public virtual string Give_Free_Energy_End_Time { get; set; }

		// Give_Energy_Count
		[Index(3)]
		public virtual int Give_Energy_Count { get; set; }

		// Sell_Item_Idx
		[Index(4)]
		public virtual int Sell_Item_Idx { get; set; }

		// Sell_Item_Count
		[Index(5)]
		public virtual int Sell_Item_Count { get; set; }
	}
}
