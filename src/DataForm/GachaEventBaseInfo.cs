/*
 * Plain record for an event gacha: its index, cost and draw count.
 */
namespace DataForm
{
	public class GachaEventBaseInfo
	{
		public int Event_Gacha_Idx;

		public int Sell_Cost;

		public int Gacha_Count;
	}
}
