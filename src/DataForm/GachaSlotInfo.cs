/*
 * Plain record for a gacha slot's accumulated reward: the count threshold and the reward item's
 * index, name and count.
 */
namespace DataForm
{
	public class GachaSlotInfo
	{
		public int Gacha_Slot;

		public int Accumulate_Reward_Count;

		public int Accumulate_Reward_Item_Idx;

		public string Accumulate_Reward_Item_Name;

		public int Accumulate_Reward_Item_Count;
	}
}
