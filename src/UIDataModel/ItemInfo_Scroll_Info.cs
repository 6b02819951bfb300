/*
 * Holds an item index and count for a scroll grid, and a grid cell that shows them as an item icon
 * with a tooltip and returns the item index as the cell's value.
 */
using PacketModel;
using UIDataModel;

public class ItemInfo_Scroll
{
    public int ItemIndex;
    public int ItemCount;
    public bool ShowAddMark = true;
}

namespace UIDataModel
{
    public class ItemObject_ScrollView : UIGridBaseItem
    {
        public UIItemObject _itemObject;
        public ItemInfo_Scroll _data;

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as ItemInfo_Scroll);
        }

        public long SetData(ItemInfo_Scroll data)
        {
            _data = data;
            _itemObject.SetCommonStyle(data.ItemIndex, data.ItemCount, eBattleModeType.Non);
            _itemObject.SetUseToolTip();
            return data.ItemIndex;
        }
    }
}
