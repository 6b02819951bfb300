/*
 * Plain record for one reward tied to a connection time, with flags for completion and claim state
 * and a sort category.
 */
namespace DataForm
{
	public class Connect_Time_Reward
	{
		public int Connect_Time;

		public int Reward_Item_Type_Idx;

		public int Reward_Item_Idx;

		public int Reward_Item_Count;

		public bool IsComplete;

		public bool IsGetReward;

		public eEventConnectSort ConnectTimeSort;
	}
}
