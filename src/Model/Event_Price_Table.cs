/*
 * Serializable row holding only one int, Sell_Item_Count, at index 0.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Event_Price_Table
	{
		
		public Event_Price_Table()
		{
		}

		// Sell_Item_Count
		//이벤트판매아이탬갯수
		[Index(0)]
		public virtual int Sell_Item_Count { get; set; }
	}
}
