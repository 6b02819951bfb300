/*
 * Pairs a serialized goods row of twelve integer fields with a list wrapper, and ZeroFormatter
 * lays both out by their Index attributes. Each row holds two give-item triples of type index,
 * item index and count: the Buy_Item_Give fields at Index 4 to 6 and the Daily_Give fields at
 * Index 7 to 9.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Monthly_Goods_Table
	{
		[Index(0)]
		public virtual int Monthly_Goods_Idx { get; set; }
		[Index(1)]
		public virtual int Cash_Real_Goods_Idx { get; set; }
		/// <summary>
		/// Reward_Day and Post_Destroy_Day are plain integers with no range check here, so zero or
		/// negative values pass through serialization unchanged.
		/// </summary>
		[Index(2)]
		public virtual int Reward_Day { get; set; }
		[Index(3)]
		public virtual int Post_Destroy_Day { get; set; }
		[Index(4)]
		public virtual int Buy_Item_Give_Type_Idx { get; set; }
		[Index(5)]
		public virtual int Buy_Item_Give_Item_Idx { get; set; }
		[Index(6)]
		public virtual int Buy_Item_Give_Item_Cnt { get; set; }
		[Index(7)]
		public virtual int Daily_Give_Item_Type_Idx { get; set; }
		[Index(8)]
		public virtual int Daily_Give_Item_Idx { get; set; }
		[Index(9)]
		public virtual int Daily_Give_Item_Cnt { get; set; }
		[Index(10)]
		public virtual int Vip_Lv { get; set; }
		[Index(11)]
		public virtual int Mail_Type_Idx { get; set; }
	}
	
	[ZeroFormattable]
	public class Monthly_Goods_TableList
	{
		[Index(0)]
		public virtual List<Model.Monthly_Goods_Table> DataList { get; set; }
	}
}
