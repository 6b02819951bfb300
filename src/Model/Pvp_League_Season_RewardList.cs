/*
 * Describes season reward rows and their list wrapper. Each row carries a ranking window from
 * Ranking_Min to Ranking_Max, a Tier_IDX named like the one on Pvp_League_Promotion, a
 * Reward_Order value, and one reward given as a type, an item and a count. ZeroFormatter places
 * the nine integers at Index 0 through 8.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Pvp_League_Season_Reward
	{
		[Index(0)]
		public virtual int Season_Reward_Idx { get; set; }
		[Index(1)]
		public virtual int Season_Reward_Type_Idx { get; set; }
		[Index(2)]
		public virtual int Ranking_Min { get; set; }
		[Index(3)]
		public virtual int Ranking_Max { get; set; }
		[Index(4)]
		public virtual int Tier_IDX { get; set; }
		[Index(5)]
		public virtual int Reward_Order { get; set; }
		[Index(6)]
		public virtual int Reward_Type_Idx { get; set; }
		[Index(7)]
		public virtual int Reward_Item_Idx { get; set; }
		[Index(8)]
		public virtual int Reward_Item_Count { get; set; }
	}
	
	[ZeroFormattable]
	public class Pvp_League_Season_RewardList
	{
		[Index(0)]
		public virtual List<Model.Pvp_League_Season_Reward> DataList { get; set; }
	}
}
