/*
 * Plain record of a reward item and the count granted on a given day number.
 */
namespace DataForm
{
	public class CumulConnect_Table
	{
		public int Check_Day_Number;

		public int Reward_Item_Idx;

		public int Reward_Item_Cnt;
	}
}
