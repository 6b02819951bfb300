/*
 * Serializes reward rows that give a PVP_Hero_Stamp_Idx one reward item index and its count, plus
 * the list wrapper they are read through, with slots set by Index 0 to 2.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class PVP_Hero_Stamp
	{
		[Index(0)]
		public virtual int PVP_Hero_Stamp_Idx { get; set; }
		[Index(1)]
		public virtual int Reward_Item_Idx { get; set; }
		[Index(2)]
		public virtual int Reward_Item_Count { get; set; }
	}
	
	[ZeroFormattable]
	public class PVP_Hero_StampList
	{
		[Index(0)]
		public virtual List<Model.PVP_Hero_Stamp> DataList { get; set; }
	}
}
