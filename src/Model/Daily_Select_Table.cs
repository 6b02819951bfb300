/*
 * Serializable row of four ints at indexes 0 to 3, held in Daily_Select_TableList; the class only
 * stores these values and checks none of them.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Daily_Select_Table
	{
		
		public Daily_Select_Table()
		{
		}

		// Idx
		[Index(0)]
		public virtual int Idx { get; set; }

		// Daily_Idx
		[Index(1)]
		public virtual int Daily_Idx { get; set; }

		// Slot_Oder
		[Index(2)]
		public virtual int Slot_Oder { get; set; }

		// Open_Daily_Idx
		[Index(3)]
		public virtual int Open_Daily_Idx { get; set; }
	}
}
