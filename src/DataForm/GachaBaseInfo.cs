/*
 * Plain record for one gacha entry: its cost, draw count, ticket value, and free-draw limits and
 * timers.
 */
namespace DataForm
{
	public class GachaBaseInfo
	{
		public int Gacha_Idx;

		public int Sell_Cost;

		public int Gacha_Count;

		public int Ticket_Value;

		public int Free_Refresh_Daily_Time;

		public int Daily_Free_Gacha_Cnt;

		public int Refresh_Free_Gacha_Time;
	}
}
