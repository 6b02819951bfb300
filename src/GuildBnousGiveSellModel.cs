/*
 * Shows one guild bonus payment item for purchase and handles buying it. Setup stores the table
 * row and the callbacks, then fills the price, the VIP requirement, the give-reward slots and the
 * bonus-reward slots from that row. A buy click checks the player's VIP level and currency, then
 * asks for confirmation and sends the purchase to the server. On reply it adds the reward items to
 * the hero, shows a reward popup and runs the buy callback. The click handlers read _info, so
 * Setup must come first.
 */
using System;
using System.Collections.Generic;
using DataForm;
using DataTable;
using UIDataModel;
using UnityEngine;

public class GuildBnousGiveSellModel : MonoBehaviour
{
    public GameObject _vipOffset;
    public UILabel _vipLevel;

    public UIButtonToogle _buyButtonToogle;
    public GameObject _buyCostTypeGold;
    public GameObject _buyCostTypeJam;
    public UILabel _buyCost;
    public UILabel _sellItemName;
    public UISprite _sellItemSprite;

    public List<UIItemObject> _giveItemList;
    public List<UIItemObject> _bnousItemList;

    /// <summary>
    /// Runs after a successful purchase, once the reward popup has been created.
    /// </summary>
    private Action _onBuy;
    /// <summary>
    /// Passed to the gem shortage popup as its exit action.
    /// </summary>
    private Action _onExit;
    private Model.Guild_Bouns_Payment_Item _info;
    
    public void Setup(Model.Guild_Bouns_Payment_Item info, bool canBuy, Action onBuy, Action onExit)
    {
        _info = info;
        _onBuy = onBuy;
        _onExit = onExit;

        SetSellItemInfo(_info, canBuy);
        SetVip(info);
        SetGivItemList(info);
        SetBnousItemList(info);
    }

    private void SetVip(Model.Guild_Bouns_Payment_Item info)
    {
        // The VIP badge shows only for a requirement above 0, but the label text is always
        // written.
        _vipOffset.SetActive(info.Vip_Level > 0);
        _vipLevel.text = info.Vip_Level.ToString();
    }

    private void SetSellItemInfo(Model.Guild_Bouns_Payment_Item info, bool canBuy)
    {
        _buyButtonToogle.Setup(canBuy, null);
        // Item_Type_Idx picks the gold or jam cost icon; any other type leaves both icons hidden.
        _buyCostTypeGold.SetActive(info.Item_Type_Idx == (int) eItem_Type_Idx.Gold_Free);
        _buyCostTypeJam.SetActive(info.Item_Type_Idx == (int) eItem_Type_Idx.Cash_Jam);
        _buyCost.text = BLUtils.SetCommaString(info.Buy_Item_Value);

        _sellItemName.text = DataString.GetUIString(info.StringKey);
        BLUtils.NGUISpriteChange(_sellItemSprite, info.Icon_Resource);
    }

    private void SetGivItemList(Model.Guild_Bouns_Payment_Item info)
    {
        List<RewardItemInfo> itemList = GameData.GetTable<Guild_Bouns_Payment_Item>().GetRewardItemList(info.Payment_Item_Idx);   
            
        setItemList(info, _giveItemList, itemList);
    }

    private void SetBnousItemList(Model.Guild_Bouns_Payment_Item info)
    {
        List<RewardItemInfo> itemList = GameData.GetTable<Guild_Bouns_Payment_Item>().GetRewardBnousItemList(info.Payment_Item_Idx);   
            
        setItemList(info, _bnousItemList, itemList);
    }

    /// <summary>
    /// Fills the fixed set of UI slots in order from the reward list. The number of slots limits
    /// what can show, so rewards past the last slot are not shown and slots past the last reward
    /// are hidden. For example, 4 slots and 2 rewards fill slots 0 and 1 and hide slots 2 and 3.
    /// </summary>
    private void setItemList(Model.Guild_Bouns_Payment_Item info, List<UIItemObject> itemModelList, List<RewardItemInfo> itemList)
    {
        // ReSharper disable once ForCanBeConvertedToForeach
        for (int i = 0; i < itemModelList.Count; i++)
        {
            if (i < itemList.Count)
            {
                itemModelList[i].gameObject.SetActive(true);
                itemModelList[i].SetCommonStyle(itemList[i]._index, itemList[i]._count);
                itemModelList[i].SetUseToolTip();
            }
            else
            {
                itemModelList[i].gameObject.SetActive(false);                
            }
        }
    }

    public void OnClickBuy()
    {
        // Stops the purchase with an error dialog when the player's VIP level is below the item's
        // requirement.
        if (QueryData._HeroInfo._MemberInfo.vip_level < _info.Vip_Level)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_bonus_payments_error3"));
            return;
        }
        
        // The etc item from Bonus_Item_Type_Idx picks the currency check below: Cash_Free checks
        // gems and any other type checks gold. Each check returns false and ends the purchase when
        // funds are short.
        ItemHeader etcItem = ItemHeader.GetEtcItemByType((eItem_Type_Idx) _info.Bonus_Item_Type_Idx);
        
        if (etcItem._item_Type_Idx == eItem_Type_Idx.Cash_Free)
        {
            if (UIContentChecker.EnoughtGemLessGemCreatePop(_info.Buy_Item_Value, DataString.GetUIString("Jam_Lack_Popup"), _onExit) == false)
            {
                return;
            }
        }
        else if (UIContentChecker.EnoughtGoldLessGoldCreatePop(_info.Buy_Item_Value) == false)
        {
            return;
        }
        
        string text = DataString.GetUIString("guild_bonus_payments_popup_13", "<>value<>", DataString.GetUIString(_info.StringKey));
        BLUtils.CreateDialoguePopEtcItem(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("guild_bonus_payments_popup_12"), text, 
                                         DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), 
                                         etcItem, string.Format("{0}", _info.Buy_Item_Value), 
                                         (isYes) =>
                                         {
                                             if (isYes)
                                             {
                                                 // The purchase is sent only after the player answers
                                                 // yes. The result argument is ignored, and
                                                 // CreatReward grants the reward.
                                                 Network.ServerControl._RealServer.GuildBonusPaymentBuy((result) =>
                                                                                                        {
                                                                                                            CreatReward();
                                                                                                        }, (QueryData._Guild._guildInfo.guild_no), _info.Payment_Item_Idx);
                                             }
                                         });
    }

    /// <summary>
    /// Adds every entry of the payment item's GetRewardItemList to the hero's items locally and
    /// lists them in a reward popup, then calls the buy callback. The bonus list is not used here.
    /// </summary>
    private void CreatReward()
    {
        List<RewardItemInfo> itemList = GameData.GetTable<Guild_Bouns_Payment_Item>().GetRewardItemList(_info.Payment_Item_Idx);
        
        List<PacketModel.ItemInfo> infos = new List<PacketModel.ItemInfo>();
        itemList.ForEach(o =>
                         {
                             infos.Add(new PacketModel.ItemInfo() {item_index = o._index, item_count = o._count});
                             QueryData._HeroInfo.AddItem(o._index, o._count);
                         });

        UIManager._Instance.CreatePackageItemPopupRewardGet(infos);

        if (_onBuy != null)
            _onBuy();
    }

    public void OnClickDisable()
    {
        BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_bonus_payments_error1"));
    }
}
