/*
 * Popup for buying gold with gems against the VIP purchase quota. Setup reads the spent and
 * maximum counts from UIVipManager, then shows the remaining uses and the next price. The buy
 * buttons check gems and quota and collect the price tiers the gem balance covers. They send that
 * tier count to the server, and the reply closes this popup and opens UIPopGoldChargeResult with
 * the server's drops and the same tier list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using Model;

public class UIPopGoldCharge : UIBaseModel
{
    public UILabel _useCount;
    public UILabel _cashValue;
    public UILabel _getGoldValue;
    private int _currentCount;
    private int _maxCount;
    private const int MaxTryCount = 10;

    public void Setup()
    {
        SetChargeCount();
        SetChargeCountLabel();
        SetChargeValue();
    }

    private void SetChargeCount()
    {
        _currentCount = SingletonMono<UIVipManager>.Instance.GetSpendContentBuyCount(eVIPContent.gold);
        _maxCount = SingletonMono<UIVipManager>.Instance.GetMaxContentBuyCount(eVIPContent.gold);
    }

    public void SetChargeCountLabel()
    {
        // Shows remaining over maximum: with a maximum of 20 and 5 spent, the placeholders become
        // 15 and 20.
        string formatString = DataString.GetUIString("Gold_Charge_Use_Info", new string[] { "<>Value1<>", BLUtils.SetCommaString(_maxCount - _currentCount),
                                                                                            "<>Value2<>", BLUtils.SetCommaString(_maxCount)});
        _useCount.text = formatString;
    }

    public void SetChargeValue()
    {
        // The row keyed by the spent count prices the next purchase, with Buy_Item_Value shown as
        // the gem cost and Sell_Item_Value as the gold gained.
        Cumulative_SellItem_Price table = GameData.GetTable<CumulativeSellItemPrice>().GetData(eVIPContent.gold, _currentCount);
        _cashValue.text = BLUtils.SetCommaString(table.Buy_Item_Value);
        _getGoldValue.text = BLUtils.SetCommaString(table.Sell_Item_Value);
    }

    public void Btn_ClickBuyOne()
    {
        TryBtn(true);
    }

    public void Btn_ClickBuyTen()
    {
        TryBtn(false);
    }

    private void TryBtn(bool try_Once)
    {
        // If there are not enough gems for the next purchase, this popup closes; the lack-of-gem
        // popup's callback does nothing.
        if (!UIContentChecker.EnoughtGemLessGemCreatePop(SingletonMono<UIVipManager>.Instance.GetCost(eVIPContent.gold), DataString.GetUIString("Jam_Lack_Popup"), ()=> { return; }))
        {
            BtnPopUpBack();
            return;
        }

        // With no purchases left, the popup stays open and nothing is sent.
        if (!CheckEnableGoldCharge())
        {
            return;
        }

        // Caps the batch at MaxTryCount, so 4 remaining gives 4 and 25 remaining gives 10.
        int enableMaxBuyCount = SingletonMono<UIVipManager>.Instance.GetRemainContentBuyCount(eVIPContent.gold) >= MaxTryCount ? MaxTryCount : SingletonMono<UIVipManager>.Instance.GetRemainContentBuyCount(eVIPContent.gold);
        int tryCount = (try_Once ? 1 : enableMaxBuyCount);

        List<Cumulative_SellItem_Price> info = GetCashPriceList(tryCount);

        // Sends the number of affordable tiers, which can be below tryCount when gems run short.
        Network.ServerControl._RealServer.ShopGoldCharge(info.Count, (string result) =>
        {
            BtnPopUpBack();
            CreateResultPopup(info);
        });
    }

    private List<Cumulative_SellItem_Price> GetCashPriceList(int enableCount)
    {
        var vipSellInfo = GameData.GetTable<CumulativeSellItemPrice>().GetListData(eVIPContent.gold);

        int tryTotalPrice = 0;
        List<Cumulative_SellItem_Price> tableList = new List<Cumulative_SellItem_Price>();
        foreach (var info in vipSellInfo)
        {
            // Takes, in table order, tiers whose Buy_Count is in [_currentCount, _currentCount +
            // enableCount) and whose cost still fits the gem balance; for example, 100 gems and
            // tiers of 30 each admit three.
            bool currenEnable = (info.Buy_Count >= _currentCount && info.Buy_Count < (_currentCount + enableCount));
            if (currenEnable &&
                (tryTotalPrice + info.Buy_Item_Value) <= QueryData._HeroInfo._MemberInfo.gem)
            {
                tryTotalPrice += info.Buy_Item_Value;
                tableList.Add(info);
            }
        }
        return tableList;
    }

    public void Btn_ClickClose()
    {
        BtnPopUpBack();
    }

    public void Btn_ClickVIPInfo()
    {
        BtnPopUpBack();
        SingletonMono<UIVipManager>.Instance.MoveVip();
    }

    private void CreateResultPopup(List<Cumulative_SellItem_Price> tableList)
    {
        // Guild lobby movement stays off until the result popup's OK turns it back on.
        UIManager._Instance.SetGuildLobbyMove(false);

        var obj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopGoldChargeResult);

        var uiModel = obj.GetComponent<UIPopGoldChargeResult>();
        uiModel.Create();
        uiModel.Setup(QueryData._StoreInfo.GetGoldChargeResult(), tableList);
    }

    private bool CheckEnableGoldCharge()
    {
        return !(SingletonMono<UIVipManager>.Instance.GetRemainContentBuyCount(eVIPContent.gold) == 0);
    }
}
