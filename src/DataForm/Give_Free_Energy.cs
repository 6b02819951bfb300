/*
 * Plain record for one free-energy grant window: its order, start and end times as strings, the
 * energy count, and the linked sell item and count.
 */
namespace DataForm
{
	public class Give_Free_Energy
	{
		public int Give_Free_Energy_Order;

		public string Give_Free_Energy_Start_Time;

		public string Give_Free_Energy_End_Time;

		public int Give_Energy_Count;

		public int Sell_Item_Idx;

		public int Sell_Item_Count;
	}
}
