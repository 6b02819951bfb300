/*
 * Fills the bonus-payment popup with the items sold for one give type and marks which ones can be
 * bought. On purchase it refreshes the top menu, closes, and runs the caller's callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GuildBonusGivePopup : GuildSubPopupBase
{
    public List<GuildBnousGiveSellModel> _modelList;
     
    private Action _onBuyItem;

    public void Setup(eGuildBnousGiveType type, Action onBuyItem)
    {
        var sellList = GameData.GetTable<DataTable.Guild_Bouns_Payment_Item>().GetByGiveType(type);
        var curGold = 1000;
        var canBuyList = GameData.GetTable<DataTable.Guild_Bouns_Payment_Item>().GetCanBuyList(curGold, QueryData._Guild._guildBonusPaymentInfoList, type);

        for (int i = 0; i < sellList.Count; i++)
        {
            // An item is buyable if any entry in canBuyList has the same Payment_Item_Idx;
            // _modelList needs at least sellList.Count entries.
            bool bBuyItem = canBuyList.Count(counter => counter.Payment_Item_Idx == sellList[i].Payment_Item_Idx) > 0;
            _modelList[i].Setup(sellList[i], bBuyItem, OnBuyItem, Exit);            
        }

        _onBuyItem = onBuyItem;
    }

    private void OnBuyItem()
    {
        UIManager._Instance.UpdateTopMenu();
        Exit();

        if (_onBuyItem != null)
            _onBuyItem();
    }
}
