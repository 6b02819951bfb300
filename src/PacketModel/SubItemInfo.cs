/*
 * SubItemInfo copies an item's count and index; SetBase leaves _itemHeader unset.
 */
namespace PacketModel
{
	public class SubItemInfo : ItemInfo
	{
		public void CloneBase(ItemInfo info)
		{
			this.item_count = info.item_count;
			this.item_index = info.item_index;
		}

		public DataForm.ItemHeader _itemHeader;
	}
}
