/*
 * Plain data row for one monthly connection reward entry, holding the event, the month and day
 * sequence, the reward item and the VIP-level bonus fields; it has no behavior.
 */
namespace DataForm
{
	public class MonthConnect
	{
		public int Event_Idx;
		public string Event_Name;
		public int Event_Value;
		public int Month_Connect_Idx;
		public int Month_Sequ;
		public int Daily_Sequ;
		public int Reward_Item_Type_Idx;
		public string Reward_Item_Type;
		public int Reward_Item_Idx;
		public int Reward_Item_Cnt;
		public int Vip_Level;
		public string Reward_Item_Vip_Level_Value_Type;
		public int Reward_Item_Vip_Level_Value_Type_Idx;
		public int Reward_Item_Vip_Level_Value;
		public string Vip_String;

	}
}
