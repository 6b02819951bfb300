/*
 * Holds a single sell-item count; a plain record with no behavior.
 */
namespace DataForm
{
	public class Event_Price_Table
	{
		public int Sell_Item_Count;
	}
}
