/*
 * Plain record for one cumulative-login reward step, holding the day number, reward item,
 * completion and claim flags, and a sort category.
 */
namespace DataForm
{
	public class CumulLogin_Table
	{
		public int Check_Connect_Idx;

		public int Check_Day_Number;

		public int Reward_Item_Type_Idx;

		public int Reward_Item_Idx;

		public int Reward_Item_Cnt;

		public bool IsComplete;

		public bool IsGetReward;

		public eEventLoginSort EventLoginSort;
	}
}
