/*
 * One ZeroFormatter row with its own Idx key that refers to a tutorial through Tutorial_Base_Idx
 * and gives an item type, an item index and a count.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class Tutorial_Need_Item
	{
		[Index(0)]
		public virtual int Idx { get; set; }

		[Index(1)]
		public virtual int Tutorial_Base_Idx { get; set; }

		[Index(2)]
		public virtual int Item_Type_Idx { get; set; }

		[Index(3)]
		public virtual int Item_Idx { get; set; }

		[Index(4)]
		public virtual int Item_Cnt { get; set; }

	}
}
