/*
 * Singleton with VIP helpers: a level-up notice when the stored old VIP level differs from the
 * current one, dialogs when daily stamina or gold purchases reach their cap, counters for how many
 * VIP-limited purchases remain, and a path into the charge shop. The remaining count is the VIP
 * table maximum for the current level minus the hero's spent count. Cost and gain are looked up by
 * how many purchases have already been made.
 */
using UI;
using UnityEngine;

public class UIVipManager : SingletonMono<UIVipManager>
{
    public void CheckLevelUp(GameObject currentUIRoot, System.Action okCallBack = null)
    {
        // Any difference triggers the notice, not only an increase; on yes, okCallBack runs before
        // MoveVip.
        if (QueryData._HeroInfo._OldMemberInfo.vip_level != QueryData._HeroInfo.GetVipLevel())
        {
            string lv = QueryData._HeroInfo.GetVipLevel().ToString();
            string title1 = DataString.GetUIString("VIP_Grade_achievement_PopUp", "<>value1<>", lv, "<>value2<>", lv);
            string title2 = DataString.GetUIString("VIP_Ui_Grade_Title", "<>value<>", lv);

			BLUtils.CreateDialoguePopQuestion (UIPopup.ePopLayer.Layer_2,title1, title2, DataString.GetUIString("Dialogue_Confirm"), bYes =>
			{
				if (!bYes)
				{
					return;
				}
				
				if (okCallBack != null)
				{
					okCallBack();
				}
				
				MoveVip(currentUIRoot);
			});
        }
    }

    public void ShowVIPMoveDialogue(eVIPContent type = eVIPContent.none, GameObject currentUIRoot = null)
    {
        if (type == eVIPContent.stamina)
        {
            // Guild lobby movement is turned off while the dialog is open and turned back on in
            // the callback whatever the answer.
            UIManager._Instance.SetGuildLobbyMove(false);
            string txt = DataString.GetUIString("Meat_Charge_Daily_Buy_max");
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("charge_ui_energy_popup_title"), txt, DataString.GetUIString("skill_management_vip_view"), bConfirm =>
            {
                if (bConfirm)
                {
                    MoveVip(currentUIRoot);
                }
                UIManager._Instance.SetGuildLobbyMove(true);
            }, false);
        }
        else if (type == eVIPContent.gold)
        {
            UIManager._Instance.SetGuildLobbyMove(false);
            string txt = DataString.GetUIString("Gold_Charge_Daily_Buy_max");
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Gold_Charge_Result_Title"), txt, DataString.GetUIString("skill_management_vip_view"), bConfirm =>
            {
                if (bConfirm)
                {
                    MoveVip(currentUIRoot);
                }
                UIManager._Instance.SetGuildLobbyMove(true);
            }, false);
        }
    }



    public bool CanSpendContent(eVIPContent type)
    {
        return GetRemainContentBuyCount(type) > 0;
    }
    public int GetRemainContentBuyCount(eVIPContent type)
    {
        int maxCount = GetMaxContentBuyCount(type);
        int buyCount = GetSpendContentBuyCount(type);

        // Example: max 5 with 3 spent gives 2. If spent exceeds max the result is negative, and
        // CanSpendContent treats anything at or below zero as no purchases left.
        return maxCount - buyCount;
    }
    public int GetSpendContentBuyCount(eVIPContent type)
    {
        return QueryData._HeroInfo.GetVipContentSpendCount(type);
    }

    public int GetSpendHeroDungeonBuyCount(eUnitName unitName)
    {
        return QueryData._HeroInfo.GetHeroDungeonSpendCount(unitName);
    }

    public int GetMaxContentBuyCount(eVIPContent type)
    {
        DataForm.Vip data = GameData.GetTable<DataTable.Vip>().GetData(QueryData._HeroInfo.GetVipLevel());
        return data.GetMaxContentCount(type);
    }

    public int GetCost(eVIPContent type)
    {
        int alreadyCount = SingletonMono<UIVipManager>.Instance.GetSpendContentBuyCount(type);

        // Cost is looked up by content type and the number of purchases already made, so it can
        // change after each purchase.
        int cost = GameData.GetTable<DataTable.CumulativeSellItemPrice>().GetBuyCost(type, alreadyCount);
        return cost;
    }

    public int GetGainCount(eVIPContent type)
    {
        int alreadyCount = SingletonMono<UIVipManager>.Instance.GetSpendContentBuyCount(type);
        // Gain uses the same purchase-count lookup as GetCost.
        int gainCount = GameData.GetTable<DataTable.CumulativeSellItemPrice>().GetGainCount(type, alreadyCount);
        return gainCount;
    }

    public void MoveVip(GameObject currentUIRoot = null)
    {
    }

    public void MoveChargeShop(System.Action onExit = null, System.Action onLoaded = null, System.Action onExitStore = null)
    {
        // The callbacks run only after the server returns the shop list: onExit first, then the
        // store popup is created with onLoaded and onExitStore.
        Network.ServerControl._RealServer.ShopChargeList(result => {

            if (onExit != null)
                onExit();

            UIManager._Instance.CreateStorePopup(eStoreType.Charge, eStoreCategory.Cash, onLoaded, onExitStore);
        });
    }
}
