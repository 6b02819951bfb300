/*
 * Shows an equipment item before and after promotion: the current gear at its reinforce level, and
 * the promoted gear at the given level.
 */
using DataForm;
using PacketModel;
using UnityEngine;

public class UIPopItemPromotionNotice : UIBaseModel
{
    public UIDataModel.UIItemObject _currentItem;
    public UIDataModel.UIItemObject _nextItem;

    public void SetItem(SubHeroEquipment baseItem, ItemGear nextItem, int nextLv)
    {
        //재생성되는 팝업이라서 현재꺼를 이전꺼에서 가져와서 세팅함.
        ItemGear currentItem = DataForm.ItemHeader.GetItemAccGearData(baseItem.item_index);
        // The current item is looked up from the equipment's item index, not taken from the next
        // gear.
        _currentItem.SetupGearCombineItem(currentItem._item_Idx, baseItem.reinforce_level);
        _nextItem.SetupGearCombineItem(nextItem._item_Idx, nextLv);
    }
	
    public void Btn_ClickOK()
    {
        BtnPopUpBack();
    }
}
