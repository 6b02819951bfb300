/*
 * Describes one serialized row of integer sequence, reward and Vip fields plus a Vip_String, and a
 * list wrapper for those rows. ZeroFormatter lays the row out by Index 0 through 7, so those
 * numbers must stay stable for existing data to decode correctly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class MonthConnect_Table
	{
		[Index(0)]
		public virtual int Month_Connect_Idx { get; set; }
		[Index(1)]
		public virtual int Month_Sequ { get; set; }
		[Index(2)]
		public virtual int Daily_Sequ { get; set; }
		[Index(3)]
		public virtual int Reward_Item_Idx { get; set; }
		[Index(4)]
		public virtual int Reward_Item_Cnt { get; set; }
		[Index(5)]
		public virtual int Vip_Level { get; set; }
		[Index(6)]
		public virtual int Reward_Item_Vip_Level_Value { get; set; }
		[Index(7)]
		public virtual string Vip_String { get; set; }
	}
	
	[ZeroFormattable]
	public class MonthConnect_TableList
	{
		[Index(0)]
		public virtual List<Model.MonthConnect_Table> DataList { get; set; }
	}
}
