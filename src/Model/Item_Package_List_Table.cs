/*
 * Maps a package item to the items it contains, one row per slot, with a list wrapper for the
 * whole table.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// Unlike most tables here, no column is marked Key. Each row names one Slot_Order position, an
	/// item index and its count.
	/// </summary>
	[ZeroFormattable]
	public class Item_Package_List
	{
		// Package_Item_Idx(int)
		[Index(0)]
		public virtual int Package_Item_Idx { get; set; }

		// Slot_Order(int)
		[Index(1)]
		public virtual int Slot_Order { get; set; }

		// Item_Idx(int)
		[Index(2)]
		public virtual int Item_Idx { get; set; }

		// Item_Cnt(int)
		[Index(3)]
		public virtual int Item_Cnt { get; set; }

	}

	/// <summary>
	/// All package rows go in one list at index 0.
	/// </summary>
	[ZeroFormattable]
	public class Item_Package_ListList
	{
		// DataList
		[Index(0)]
		public virtual List<Item_Package_List> DataList { get; set; }
	}
}
