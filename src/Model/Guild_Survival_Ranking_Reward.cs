/*
 * One survival ranking reward row, serialized by ZeroFormatter, giving a rank band and three
 * reward item pairs.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Survival_Ranking_Reward
	{
		[Index(0)] public virtual int Guild_Survival_Ranking_Reward_Idx { get; set; }// Int
		[Index(1)] public virtual int Guild_Survival_Ranking_Reward_Type_Idx { get; set; }// Int
		[Index(2)] public virtual int Rank_Cnd_Type_Idx { get; set; }// Int
		/// <summary>
		/// Ranking_Min and Ranking_Max bound the band; nothing here checks their order.
		/// </summary>
		[Index(3)] public virtual int Ranking_Min { get; set; }// Int
		[Index(4)] public virtual int Ranking_Max { get; set; }// Int
		/// <summary>
		/// Item index and count alternate for three numbered rewards.
		/// </summary>
		[Index(5)] public virtual int Reward_Item_Idx_1 { get; set; }// Int
		[Index(6)] public virtual int Reward_Item_Count_1 { get; set; }// Int
		[Index(7)] public virtual int Reward_Item_Idx_2 { get; set; }// Int
		[Index(8)] public virtual int Reward_Item_Count_2 { get; set; }// Int
		[Index(9)] public virtual int Reward_Item_Idx_3 { get; set; }// Int
		[Index(10)] public virtual int Reward_Item_Count_3 { get; set; }// Int
	}
}
