/*
 * Fills the item info popup. CreateGameObject spawns an item icon under anchor_item and keeps its
 * component, and SetData then writes the name, the description and the owned count.
 * ToolTipPlay_Item calls them in that order. Destroy removes only the icon, not the popup.
 */
using UnityEngine;

public class UIPopItemInfo : MonoBehaviour
{
    public UILabel label_itemName;
    public UILabel label_itemExplain;
    public UILabel label_itemCnt;
    public GameObject anchor_item;

    //아이템 툴팁 팝업 사이즈에 맞게 배경 바꾸기로 인해 추가.
    public UISprite _bgSprite;

    private GameObject _ItemObject = null;
    private UIDataModel.UIItemObject _itemObj;

    public void CreateGameObject()
    {
        _ItemObject = BLUtils.CreateGameObjectWithParent(anchor_item, ConstValues.ResName._resItem_object);
        _itemObj = _ItemObject.GetComponent<UIDataModel.UIItemObject>();
    }

    // 아이템 정보 set
    public void SetData(DataForm.ItemHeader data)
    {
        int itemCount = 0;
        _itemObj.SetCommonStyle(data._item_Idx, 0, eBattleModeType.Non);
        // The icon's own count label is turned off because the count is shown in label_itemCnt
        // instead.
        _itemObj.SetActiveCountLabel(false);

        // Weapon skin pieces get a templated name. The weapon name fills <>value1<>, and the name
        // of the owning hero, looked up through the skin table, fills <>value2<>.
        if(data.IsWeaponSkinPiece())
        {
            var weaponSkinTable = GameData.GetTable<DataTable.Weapon_Skin_Table>();
            int HeroIdx = weaponSkinTable.GetHeroIdx(data._item_Idx);

            string weaponName = data._Item_Name;
            string heroName = DataString._BaseString.GetString(eStringTableName.String_Hero_Name, HeroIdx);

            label_itemName.text = DataString.GetUIString("weaponpiece_itemname",
                "<>value1<>", weaponName,
                "<>value2<>", heroName);
        }
        else
        {
            label_itemName.text = data._Item_Name;
        }
        label_itemExplain.text = data._Item_Explain;


        // Awakening stones take their count from the guild query. Other items use the hero's item
        // data, and an item that is not held counts as 0.
        if(data.IsAwakeningStoneType())
        {
            itemCount = QueryData._Guild.GetRusultAwakeningTooltipCount();
        }
        else
        {
            PacketModel.SubItemInfo item = QueryData._HeroInfo.GetItemData(data._item_Idx);
            itemCount = (null == item) ? 0 : item.item_count;
        }

        label_itemCnt.text = DataString.GetUIString("soul_havecount_dec", "<>EA<>", BLUtils.SetCommaString(itemCount));
        // The count line is hidden for goods and for complete hero souls in the inventory.
        BLUtils.SetGameObjectActive(label_itemCnt.gameObject, !data.IsGoodsType() && !data.IsCompleteInvenHeroSoul());
    }

    // 해당 컴포넌트 프리팹 지우기
    public void Destroy()
    {
        if (!_ItemObject)
            return;

        Object.Destroy(_ItemObject);
        _ItemObject = null;
    }
}
