/*
 * Holds ranking reward rows and their list wrapper. Each row ties a WRRwd_Idx and a WRRwd_PvP_Idx
 * to a rank condition and to one WReward_Item_Idx, where the condition is given by
 * Rank_Cnd_Type_Idx with a minimum and a maximum value. The two bounds are stored without any
 * check on their order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Pvp_WRanking_Reward
	{
		[Index(0)]
		public virtual int WRRwd_Idx { get; set; }
		[Index(1)]
		public virtual int WRRwd_PvP_Idx { get; set; }
		[Index(2)]
		public virtual int Rank_Cnd_Type_Idx { get; set; }
		[Index(3)]
		public virtual int Rank_Cnd_Value_Min { get; set; }
		[Index(4)]
		public virtual int Rank_Cnd_Value_Max { get; set; }
		[Index(5)]
		public virtual int WReward_Item_Idx { get; set; }
	}
	
	[ZeroFormattable]
	public class Pvp_WRanking_RewardList
	{
		[Index(0)]
		public virtual List<Model.Pvp_WRanking_Reward> DataList { get; set; }
	}
}
