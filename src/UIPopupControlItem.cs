/*
 * Extends the message popup with an item or store-product panel. Each setup shows Yes and No,
 * stores the callback and the self-destroy flag, then fills the labels, the title and either the
 * item explanation and sprite or the product name and price.
 */
using UnityEngine;

public class UIPopupControlItem : UIPopupControl
{
    public UILabel _itemName;
    public UISprite _costType;
    public UILabel _cost;

    // ItemHeader 일 경우
    public UISprite _itemSprite;

    public void SetEtcItemPopYesNo(string title, string contextKey, string btnYesKey, string btnNoKey, DataForm.ItemHeader item, string itemExplain, System.Action<bool> onCllBack, bool selfDestory)
    {
        InitButtonController();

        // Btn_Yes and Btn_No are indexed directly, so the dictionary must hold both or this
        // throws. Only Btn_Confirm is checked first.
        _btnDic["Btn_Yes"].SetActive(true);
        _btnDic["Btn_No"].SetActive(true);
        if (_btnDic.ContainsKey("Btn_Confirm"))
        {
            _btnDic["Btn_Confirm"].SetActive(false);
        }

        _onClick = onCllBack;
        _selfDestory = selfDestory;

        SetLabels(contextKey, btnYesKey, btnNoKey, null);
        // Set after the labels. A null or empty title leaves the existing title text.
        SetTitle(title);
        SetItemExplain(itemExplain);
        SetItemSprite(item);
    }

	public void SetStoreItemPopYesNo(string title, string contextKey, string productName, int costType, int cost, string btnYesKey, string btnNoKey, System.Action<bool> onCllBack, bool selfDestory)
    {
        InitButtonController();

        _btnDic["Btn_Yes"].SetActive(true);
        _btnDic["Btn_No"].SetActive(true);

        _onClick = onCllBack;
        _selfDestory = selfDestory;

        SetLabels(contextKey, btnYesKey, btnNoKey, null);
        SetTitle(title);
        SetItemName(productName);

        // costType is cast to the item type enum to pick the currency sprite, and the cost is
        // shown with comma grouping.
        _costType.spriteName = BLUtils.GetCostTypeSpriteName((eItem_Type_Idx)costType);
        BLUtils.SetLabelText(_cost, BLUtils.SetCommaString(cost));
    }

    void SetItemExplain(string itemExplain)
    {
        // Writes the explanation into the _cost label, the same label the store layout uses for
        // the price.
        BLUtils.SetLabelText(_cost, string.Format("{0}", itemExplain));
    }

    void SetItemSprite(DataForm.ItemHeader item)
    {
        // A null item leaves the sprite as it was.
        if (item != null)
        {
            DataForm.ItemHeader.SetItemSpr(_itemSprite, item._item_Type_Idx, item._item_Icon_Name);
        }
    }

    void SetItemName(string name)
    {
        BLUtils.SetLabelText(_itemName, name);
    }
}
