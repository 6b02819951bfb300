/*
 * Detail popup for one shop rune, with buy and sell actions. Setup shows the crest info, the unit
 * buy price colored against the hero's coins, the resale price and the owned count. It also
 * updates the parent shop popup's coin display, and RefreshUI simply reruns Setup with the stored
 * entry. Buy opens UIStoreRuneBuyConfirm with BuySendPacket as its callback, and Sell opens
 * UIStoreRuneSellConfirm with SellSendPacket. Each packet method sends the server request, and its
 * response callback redraws the popup and opens a reward popup.
 */
using DataTable;
using System.Collections.Generic;
using UnityEngine;

public class UIStoreRuneSelectPopUp : UIBaseModel
{
    public UISprite _buyTypeImg;
    public UILabel _buyCost;
    public UISprite _sellTypeImg;
    public UILabel _sellCost;
    public UILabel _crestName;
    public UILabel _crestDesc;
    public UILabel _haveCount;
    public UIDataModel.UIItemObject _crestInfo;
    public UIButtonToogle _buyBtn;
    public UIButtonToogle _sellBtn;
    private ShopRuneInfo _info;
    /// <summary>
    /// Parent shop popup. When it is null, Setup skips the coin display update.
    /// </summary>
    UIPopSlateShop _basePop;

    public override void RefreshUI()
    {
        // Setup must have run first, because _info is dereferenced directly.
        Setup(_info, _basePop);
    }

    public void Setup(ShopRuneInfo info, UIPopSlateShop basePop)
    {
        _basePop = basePop;
        _info = info;

        var cr = info._table;
        var crStr = cr._Item_Explain.Replace(GameData.GetTable<DataTable.CrestBase>().GetPropertyTag(), cr._table.Crest_Dec_Value.ToString());
        _crestInfo.SetCommonStyle(cr._table.Crest_Idx, 0, eBattleModeType.Non);
        BLUtils.SetLabelText(_crestName, cr._Item_Name);
        BLUtils.SetLabelText(_crestDesc, crStr);
        BLUtils.SetLabelText(_buyCost, BLUtils.SetCommaString(info._shopInfo.Sell_Value));
        BLUtils.SetCostColor(_buyCost, QueryData._HeroInfo._MemberInfo.hr_point, _info._shopInfo.Sell_Value);        
        BLUtils.SetLabelText(_sellCost, BLUtils.SetCommaString(cr._table.Resell_Item_Cost));

        // The owned count includes copies equipped on rune pages, the same sum used by
        // OnClickSell.
        BLUtils.SetLabelText(_haveCount, DataString.GetUIString("Crest_Have_Count", "<>Value<>", BLUtils.SetCommaString(cr._HaveCount+info._runePageEquipCount)));
        _buyBtn.Setup(true, null);
        _sellBtn.Setup(true, null);
        // Uses Unity's object truth test, so a destroyed parent counts as absent.
        if (_basePop)
            _basePop.SetHeroCoin(QueryData._HeroInfo._MemberInfo.hr_point);
    }

    public void OnClickClose()
    {
        BtnPopUpBack();
    }

    public void OnClickBuy()
    {
        // Checks against a single unit price only. The confirm popup then works out how many the
        // hero can afford.
        if (QueryData._HeroInfo._MemberInfo.hr_point < _info._shopInfo.Sell_Value)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Crest_Sell_PopUp_HCoin_Empyt_Info"));
        }
        else
        {
            var popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resUI_Pop_BuyConfirm);
            var popcomp = popup.GetComponent<UIStoreRuneBuyConfirm>();
            popcomp.Setup(_info, BuySendPacket);
        }
    }

    public void OnClickSell()
    {
        // Selling is allowed if any copies exist, either loose or on rune pages. A total of 0
        // shows a notice and opens no popup.
        if (_info._table._HaveCount + _info._runePageEquipCount <= 0)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Crest_Can_Not_Sell_Noti"));
            return;
        }
        var popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resUI_Pop_SellConfirm);
        var popcomp = popup.GetComponent<UIStoreRuneSellConfirm>();
        popcomp.Setup(_info, SellSendPacket);
    }

    void BuySendPacket(int count)
    {
        // Index and name are read before the request so the response callback uses the values from
        // the moment of purchase.
        int crestIdx = _info._table._table.Crest_Idx;
        string crestName = _info._table._Item_Name;
        Network.ServerControl._RealServer.ShopRuneBuy(crestIdx, count, new System.Action<string>(result =>
        {
            // The popup is redrawn through Setup before the reward popup opens. The reward popup
            // shows one item, the bought crest with the chosen count.
            RefreshUI();
            var resultPopup = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, () => { }, UIPopup.ePopLayer.Layer_1);
            List<int> idx = new List<int>();
            List<int> count2 = new List<int>();
            var comment = DataString.GetUIString("Crest_Buy_Result_Info", "<>Crest_Name<>", crestName, "<>Value<>", BLUtils.SetCommaString(count));
            var btnLabel = DataString.GetUIString("common_pop_button_ok_button");
            resultPopup._RewardModel.SetRewardComment(comment, string.Empty, string.Empty);
            resultPopup._RewardModel.SetBtnLabel(btnLabel);            
            idx.Add(crestIdx);
            count2.Add(count);
            resultPopup._RewardModel.SetItem(idx.ToArray(), count2.ToArray(), eBattleModeType.Non);
        }));
    }

    /// <summary>
    /// Each call sells exactly one copy, whatever the owned count.
    /// </summary>
    void SellSendPacket()
    {
        int count = _info._table._HaveCount + _info._runePageEquipCount;
        // Rechecks the owned total, since this runs from the confirm popup after the first check
        // in OnClickSell.
        if(count<=0)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Crest_Sell_Absence_Noti"));
            return;
        }

        // Resale coin index and amount are captured for the reward popup shown after the response.
        int coinIndex = _info._table._table.Resell_Item_Idx;
        int cost = _info._table._table.Resell_Item_Cost;
        Network.ServerControl._RealServer.ShopRuneSell(_info._table._table.Crest_Idx, 1, new System.Action<string>(result =>
        {
            // The equip flag and the equipped count are re-read from the crest info before
            // RefreshUI, so the owned count and the equip state show the state after the sale.
            _info._isRunePageEquip = QueryData._CrestInfo.IsRuneMasteryEquip(_info._table._table.Crest_Idx);
            _info._runePageEquipCount = QueryData._CrestInfo.RuneMasteryEqupCount(_info._table._table.Crest_Idx);
            RefreshUI();
            var resultPopup = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, ()=> { }, UIPopup.ePopLayer.Layer_1);
            List<int> idx = new List<int>();
            List<int> count2 = new List<int>();
            var comment = DataString.GetUIString("Crest_Sell_Result_Info");
            var btnLabel = DataString.GetUIString("common_pop_button_ok_button");
            resultPopup._RewardModel.SetRewardComment(comment, string.Empty, string.Empty);
            resultPopup._RewardModel.SetBtnLabel(btnLabel);            
            // The reward popup shows the resale coin with Resell_Item_Cost as the amount, which is
            // one copy's price.
            idx.Add(coinIndex);
            count2.Add(cost);
            resultPopup._RewardModel.SetItem(idx.ToArray(), count2.ToArray(), eBattleModeType.Non);
        }));
    }
}
