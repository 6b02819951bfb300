/*
 * Purchase confirmation popup for a package item. Setup takes the price and item index from the
 * first set record of ShopItemInfo: charge event, then event shop, then packet info. It shows the
 * item, price, contents grid and currency icon, and registers the Android back key, which Exit
 * removes. OK runs the callback if there is one and always closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using DataTable;

public class UI_Pop_PackageItem_Shop : UIBaseModel
{
    public UIDataModel.UIItemObject _itemInfo;
    public UILabel _buyTypeCash;
    public UISprite _buyTypeIcon;
    public UILabel _itemValue;
    public UIBaseGrid _packageGrid;
    public UIGrid _grid;
    private string _moneyType;
    private int _moneyValue;
    private int _itemIndex;
    private Action _onOk;

    public void Setup(ShopItemInfo info, Action OnOkCallBack)
    {
        if (info._chargeEventShopInfo != null)
        {
            // An empty money type marks a cash price, so SetBuyTypeIcon shows the cash label
            // instead of a sprite.
            _moneyType = string.Empty;
            _moneyValue = info._chargeEventShopInfo.Sell_Money_Cost;
            _itemIndex = info._chargeEventShopInfo.item_idx_1;
        }
        else if (info._eventShopListInfo != null)
        {
            _moneyType = BLUtils.GetCostTypeSpriteName((eItem_Type_Idx)info._eventShopListInfo.sell_money_idx);
            _moneyValue = info._eventShopListInfo.sell_value;
            _itemIndex = info._eventShopListInfo.item_idx;
        }
        else
        {
            // When neither event record is set, _shopPacketInfo must be set.
            _moneyType = BLUtils.GetCostTypeSpriteName((eItem_Type_Idx)info._shopPacketInfo.money_type);
            _moneyValue = info._shopPacketInfo.money_value;
            _itemIndex = info._shopPacketInfo.item_index;
        }

        _onOk = OnOkCallBack;
        _itemInfo.SetCommonStyle(_itemIndex, 0, eBattleModeType.Non);
        _itemInfo.SetActiveCountLabel(false);
        BLUtils.SetLabelText(_itemValue, BLUtils.SetCommaString(_moneyValue));
        SetGridItem();
        SetBuyTypeIcon(_moneyType);

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnPopUpBack);
    }

    private void SetGridItem()
    {
        // Index and count lists are parallel, with entry i of each describing one reward, so the
        // count list must be at least as long.
        List<int> itemIdxList = GameData.GetTable<Item_Package_List>().GetRewardItemIdx(_itemIndex);
        List<int> itemCntl = GameData.GetTable<Item_Package_List>().GetRewardItemCnt(_itemIndex);

        for(int i = 0; i < itemIdxList.Count; i++)
        {
            var OBJ = BLUtils.CreateGameObjectWithParent(_grid.gameObject, ConstValues.ResName._resItem_object);
            var _uimodel = OBJ.GetComponent<UIDataModel.UIItemObject>();
            _uimodel.SetCommonStyle(itemIdxList[i], itemCntl[i], eBattleModeType.Non);
            _uimodel.SetUseToolTip();
            OBJ.AddComponent<UIDragScrollView>();
        }
    }
    private void SetBuyTypeIcon(string moneyType)
    {
        if (string.IsNullOrEmpty(moneyType))
        {
            BLUtils.SetGameObjectActive(_buyTypeCash.gameObject, true);
            BLUtils.SetGameObjectActive(_buyTypeIcon.gameObject, false);
        }
        else
        {
            BLUtils.SetGameObjectActive(_buyTypeCash.gameObject, false);
            BLUtils.SetGameObjectActive(_buyTypeIcon.gameObject, true);
            // Any non-empty name, as produced by GetCostTypeSpriteName, is used directly as the
            // sprite.
            _buyTypeIcon.spriteName = moneyType;
        }
    }

    public override void Exit()
    {
        base.Exit();

        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnPopUpBack);
    }

    public void BtnClick_Ok()
    {
        if (_onOk != null)
        {
            _onOk.Invoke();
        }
        // Closes even without a callback, unlike the normal package popup.
        BtnPopUpBack();
    }
    public void BtnClick_Cancel()
    {
        BtnPopUpBack();
    }
}
