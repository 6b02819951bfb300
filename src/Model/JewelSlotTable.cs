/*
 * Defines which jewel slots a piece of gear offers for a given hero role, sub type and part, and
 * at which level each slot opens. Rows are serialized with ZeroFormatter and delivered together
 * through the list wrapper.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// Six slots are flattened into paired columns: Jewel_Slot_Idx_n sits at index 2n+2 and
	/// SlotN_Open_Lv at 2n+3, so slot 3 uses indexes 8 and 9. A seventh slot would need two new
	/// indexes, 16 and 17, appended after the existing ones so that older data still reads.
	/// Jewel_Slot_Base_Idx is the key column.
	/// </summary>
	[ZeroFormattable]
	public class Jewel_Slot_Base
	{
		// Jewel_Slot_Base_Idx(int), Key
		[Index(0)]
		public virtual int Jewel_Slot_Base_Idx { get; set; }

		// Hero_Role_Idx(int), Range: 0 ~ 2147483647
		[Index(1)]
		public virtual int Hero_Role_Idx { get; set; }

		// SubType_Idx(int), Range: 0 ~ 2147483647
		[Index(2)]
		public virtual int SubType_Idx { get; set; }

		// Item_Parts_Idx(int), Range: 0 ~ 2147483647
		[Index(3)]
		public virtual int Item_Parts_Idx { get; set; }

		// Jewel_Slot_Idx_1(int), Range: 0 ~ 2147483647
		[Index(4)]
		public virtual int Jewel_Slot_Idx_1 { get; set; }

		// Slot1_Open_Lv(int), Range: 0 ~ 2147483647
		[Index(5)]
		public virtual int Slot1_Open_Lv { get; set; }

		// Jewel_Slot_Idx_2(int), Range: 0 ~ 2147483647
		[Index(6)]
		public virtual int Jewel_Slot_Idx_2 { get; set; }

		// Slot2_Open_Lv(int), Range: 0 ~ 2147483647
		[Index(7)]
		public virtual int Slot2_Open_Lv { get; set; }

		// Jewel_Slot_Idx_3(int), Range: 0 ~ 2147483647
		[Index(8)]
		public virtual int Jewel_Slot_Idx_3 { get; set; }

		// Slot3_Open_Lv(int), Range: 0 ~ 2147483647
		[Index(9)]
		public virtual int Slot3_Open_Lv { get; set; }

		// Jewel_Slot_Idx_4(int), Range: 0 ~ 2147483647
		[Index(10)]
		public virtual int Jewel_Slot_Idx_4 { get; set; }

		// Slot4_Open_Lv(int), Range: 0 ~ 2147483647
		[Index(11)]
		public virtual int Slot4_Open_Lv { get; set; }

		// Jewel_Slot_Idx_5(int), Range: 0 ~ 2147483647
		[Index(12)]
		public virtual int Jewel_Slot_Idx_5 { get; set; }

		// Slot5_Open_Lv(int), Range: 0 ~ 2147483647
		[Index(13)]
		public virtual int Slot5_Open_Lv { get; set; }

		// Jewel_Slot_Idx_6(int), Range: 0 ~ 2147483647
		[Index(14)]
		public virtual int Jewel_Slot_Idx_6 { get; set; }

		// Slot6_Open_Lv(int), Range: 0 ~ 2147483647
		[Index(15)]
		public virtual int Slot6_Open_Lv { get; set; }

	}

	/// <summary>
	/// Wraps every slot-base row in one list at index 0.
	/// </summary>
	[ZeroFormattable]
	public class Jewel_Slot_BaseList
	{
		// DataList
		[Index(0)]
		public virtual List<Jewel_Slot_Base> DataList { get; set; }
	}
}
