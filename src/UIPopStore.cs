/*
 * Runs the in-game store popup: store tabs come from the Shop_Base_Info table, category tabs from
 * the rows of the chosen store, and items from lists the server returns per category. The flow is
 * one-way. Create registers the tab callbacks and the grid prefab paths, Setup draws from cached
 * QueryData, and a tab click or refresh calls SendPacket. Its server callback ends in
 * SendPacketCallBack, which rebuilds tabs, grid and refresh widgets. Every step reads the shared
 * `_storeType`, `_category`, `_useTableInfo` and `_lastUpdateTime`. A click checks stock, level
 * and deadline, then buys with in-game currency through the server or with real money through the
 * SDK.
 */
using DataForm;
using DataTable;
using Model;
using Network;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Balance = DataForm.Balance;


/// <summary>
/// Popup derived from UIBaseModel; Create must run before Setup, because Setup and every rebuild
/// use the tab callbacks and prefab paths that Create sets.
/// </summary>
public class UIPopStore : UIBaseModel
{
    #region local static variable
    /// <summary>
    /// Points at the popup that last ran Setup, so other code can reach the open store without a
    /// reference.
    /// </summary>
    public static UIPopStore _currentStore;
    /// <summary>
    /// Set in Create, so it points at the popup most recently created, whether or not Setup has run
    /// on it.
    /// </summary>
    public static UIPopStore _current;
    #endregion

    #region local public variable
    public UIScrollView _scrollView;
    public UIGrid _grid;
    public UITabButton_Control _storeTabControl;
    public UITabButton_Control _categoryTabControl;
    public UISprite _storeIllust;
    public GameObject _storeRefreshBtn;
    public GameObject _storeRefreshObj;
    public UILabel _refreshRemainTime;
    public UILabel _refreshRemainLabel;
    public UILabel _refreshFreeCount;
    public GameObject _contentsPointInfo;
    public UISprite _contentsPointSprite;
    public UILabel _contentsPointValue;
    public UILabel _contentsPointDesc;
    public UILabel _vipLevel;
    public GameObject _vipRewardNotice;
    public GameObject _guildBlockObj;
    public GameObject _crestStoreBtn;
    public GameObject _tipVIPLine;
    /// <summary>
    /// Cell size used for every non-event category; x is the cell width and y the cell height.
    /// </summary>
    public Vector2 _normalGridWH = new Vector2(236f, 272f);
    /// <summary>
    /// Cell size for the CashEvent prefab, which is taller and laid out with no per-line limit.
    /// </summary>
    public Vector2 _cashEventGridWH = new Vector2(259f, 451f);
    #endregion

    #region local private variable
    /// <summary>
    /// Store types read from the table, in order; entry i belongs to store tab i.
    /// </summary>
    private List<eStoreType> _storeList;
    /// <summary>
    /// Category now shown; it decides the server request, the prefab, the buy call and the refresh
    /// rules.
    /// </summary>
    private eStoreCategory _category;
    /// <summary>
    /// Table rows for the categories of the current store, in tab order; element 0 is the category
    /// chosen when the store changes or a deadline passes.
    /// </summary>
    private List<Model.Shop_Base_Info> _useTableInfo;
    private bool _isOpen;
    /// <summary>
    /// Local time of the last list load; a deadline counts as passed only if it lies after this
    /// moment.
    /// </summary>
    private DateTime _lastUpdateTime;
    private Common.Task _task;
    /// <summary>
    /// Set in Create to ChargeShopItemClick, so package items end up on the same SDK payment path
    /// as cash items.
    /// </summary>
    private Action<ShopItemInfo> _packageItemBuy;
    /// <summary>
    /// Set from outside through SetSurvivalLobby; OnClickShortCut checks it to decide between going
    /// back and jumping to a mode.
    /// </summary>
    private UI_Pop_SurvivalLobby _survivalLobby;
    /// <summary>
    /// Called at the end of Exit; the default is an empty lambda, so callers may replace it without
    /// a null check.
    /// </summary>
    public Action _OnExit = () => { };
    #endregion

    #region grid item
    /// <summary>
    /// Grid item objects created by SetStoreGridInfo; it destroys them all before each rebuild.
    /// </summary>
    private List<GameObject> _gridItemList = new List<GameObject>();
    /// <summary>
    /// Prefab paths indexed 0 for normal items, 1 for event items and 2 for cash and package items;
    /// SetStoreGridInfo reads them by these indexes.
    /// </summary>
    private List<string> _prefabsPath = new List<string>();
    #endregion
    #region property
    /// <summary>
    /// Store type now shown; it picks the table rows and the highlighted store tab.
    /// </summary>
    public eStoreType _storeType { get; set; }
    #endregion
    #region local methods
    /// <summary>
    /// Shows the popup and wires both tab controls. It plays the opening sound and stamps the load
    /// time. It also fills the prefab list that every later grid build indexes into.
    /// </summary>
    public override void Create()
    {
        base.Create();

        this.Show();

        _isOpen = true;

        _storeTabControl.Setup(StoreTabChange);
        _categoryTabControl.Setup(CategoryTabChange);

        // sound
        int soundID = BLUtils._Random.Next(70001, 70002);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(soundID, 1f, false);

        // Stamps the open time, so a deadline that passed before the popup opened does not block
        // purchases.
        this.SetNowTime();

        _current = this;
        // Cleared first, so a repeated Create keeps exactly three paths at indexes 0 to 2.
        _prefabsPath.Clear();
        _prefabsPath.Add("UI/Shop/Shop_List_Object");       //기본
        _prefabsPath.Add("UI/Shop/Shop_List_Long_Object");  //이벤트
        _prefabsPath.Add("UI/Shop/Shop_List_Cash_Object");  //다이아 구매, 패키지

        _packageItemBuy = ChargeShopItemClick;
    }

    /// <summary>
    /// Redraws the refresh widgets; for PackageSub it also asks the server again, and the grid is
    /// rebuilt in the reply callback.
    /// </summary>
    public override void RefreshUI()
    {
        base.RefreshUI();
        SetRefreshObjs();

        if (_category == eStoreCategory.PackageSub)
        {
            SendPacket();
        }
    }

    /// <summary>
    /// Uses the local clock, the same clock the countdown and deadline checks compare against.
    /// </summary>
    private void SetNowTime()
    {
        _lastUpdateTime = System.DateTime.Now;
    }

    /// <summary>
    /// Draws the store from data already cached in QueryData and sends no request itself. The order
    /// matters: SetStoreList must fill `_storeList` before SetStoreTabObjs reads it, and
    /// `_useTableInfo` must be loaded before the category tabs and SetData use it. The given
    /// category is not checked against the store's rows.
    /// </summary>
    public void Setup(eStoreType type, eStoreCategory category)
    {
        _storeType = type;
        _category = category;
        _currentStore = this;

        // Runs first, so a guest opening the Charge store on the Cash category gets the guest
        // popup before the list is drawn.
        CheckGuestUser(_storeType, _category);

        SetStoreList();
        SetStoreTabObjs();
        _useTableInfo = GameData.GetTable<DataTable.Shop_Base_Info>().FindCategoryList(_storeType);
        SetTopMenuStyle();
        SetCategoryTapObjs();
        SetData();
        SetStoreNpc();
        SetRefreshObjs();
        SetCrestStoreBtn();
        SetPurchaseData();
    }

    public void SetCrestStoreBtn()
    {
        // The button shows only when the Rune_Main content is open for the current team level.
        BLUtils.SetGameObjectActive(_crestStoreBtn, BLUtils.IsOpenContentsBaseTeamLevel(eBattleModeType.Rune_Main));
    }

    /// <summary>
    /// Routes a grid click by the Category_Idx of the item's table row. CashEvent goes to event
    /// payment, Cash to SDK payment, and Package to an optional preview and then payment. Every
    /// other category goes to DefaultItemclick, which spends in-game currency.
    /// </summary>
    private void StoreItemClick(GameObject obj)
    {
        var storeItem = obj.GetComponent<UIDataModel.StroreItemObject>();
        ShopItemInfo shopItemInfo = storeItem.GetItemInfo();

        if (shopItemInfo._shopInfo.Category_Idx == (int)eStoreCategory.CashEvent)
        {
            EventChargeShopItemClick(shopItemInfo);
            return;
        }

        if (shopItemInfo._shopInfo.Category_Idx == (int)eStoreCategory.Cash)
        {
            ChargeShopItemClick(shopItemInfo);
            return;
        }

        if (shopItemInfo._shopInfo.Category_Idx == (int)eStoreCategory.Package)
        {
            ChargePackageItem(shopItemInfo);
            return;
        }

        DefaultItemclick(shopItemInfo);
    }

    /// <summary>
    /// Items whose header type is Package first show a contents popup whose confirm button pays;
    /// other items pay at once. Both paths call `_packageItemBuy`, which reads the
    /// `_chargeShopInfo` that SetData copied from the package list.
    /// </summary>
    private void ChargePackageItem(ShopItemInfo shopItemInfo)
    {
        ItemHeader itemHeader = ItemHeader.GetItemHeader(shopItemInfo._shopPacketInfo.item_index);
        if (itemHeader._item_Type_Idx == eItem_Type_Idx.Package)
        {
            UIManager._Instance.CreatePackageItemPopupShop(shopItemInfo, delegate
            {
                _packageItemBuy(shopItemInfo);
            });
        }
        else
        {
            _packageItemBuy(shopItemInfo);
        }
    }

    /// <summary>
    /// Buys a package through the server by slot number, with no SDK step. On success it reports
    /// the cash spend to the quest check, updates the top menu, checks for a VIP level-up, plays
    /// the sound and rebuilds the list.
    /// </summary>
    private void PackageItemBuyForUnityEditor(ShopItemInfo shopItemInfo)
    {
        ServerControl._RealServer.ShopPackageBuy((int)_category, shopItemInfo._chargeShopInfo.Slot_Num, delegate (string result)
        {
            QuestProcessMgr.Check_UseCash_Complete(shopItemInfo._chargeShopInfo.Sell_Money_Cost);
            UIManager._Instance.UpdateTopMenu();

            SingletonMono<UIVipManager>.Instance.CheckLevelUp(gameObject, null);

            PlayBuySound();
            SendPacketCallBack();
        });
    }

    /// <summary>
    /// One event index gets the package contents popup before payment; every other event goes
    /// straight to BuyConfirmEventCharge.
    /// </summary>
    private void EventChargeShopItemClick(ShopItemInfo shopItemInfo)
    {
        if (shopItemInfo._chargeEventShopInfo.event_idx == 14)
        {
            UIManager._Instance.CreatePackageItemPopupShop(shopItemInfo, delegate
            {
                BuyConfirmEventCharge(shopItemInfo);
            });
            return;
        }
        BuyConfirmEventCharge(shopItemInfo);
    }

    /// <summary>
    /// Payment is two nested steps: SDK Pay, then UpdatePayData in its success callback. Only after
    /// the second step does it hide the connecting indicator, clear the server error handler,
    /// report the spend, update the top menu, check VIP level and rebuild the list. Pay receives
    /// the product's Goods_Register_Id, a 0 and the player's VIP level.
    /// </summary>
    private void ChargeShopItemClick(ShopItemInfo shopItemInfo)
    {
        Singleton<SDKManager>._Instance.Pay(delegate (object o)
        {
            Singleton<SDKManager>._Instance.UpdatePayData(delegate (string done)
            {
                ServerControl._RealServer.ShowUIConnecting(false);
                ServerControl._RealServer._OnError = null;

                QuestProcessMgr.Check_UseCash_Complete(shopItemInfo._chargeShopInfo.Sell_Money_Cost);
                UIManager._Instance.UpdateTopMenu();

                SingletonMono<UIVipManager>.Instance.CheckLevelUp(gameObject, null);

                SendPacketCallBack();
            });
        }, shopItemInfo._chargeShopInfo.Goods_Register_Id, 0, QueryData._HeroInfo._MemberInfo.vip_level);
    }

    /// <summary>
    /// Checks run in order: stock left, VIP level, guild level, sale deadline; then the confirm
    /// dialog. The first failing check shows its notice and stops. For shop types 2 and 4,
    /// `item_limit` from the server is read as the count already bought and turned into a count
    /// left. For every other type it is used as the count left directly.
    /// </summary>
    private void DefaultItemclick(ShopItemInfo shopItemInfo)
    {
        int item_limit = shopItemInfo._shopPacketInfo.item_limit;

        if (shopItemInfo._shopPacketInfo.shop_type_idx == 2
            || shopItemInfo._shopPacketInfo.shop_type_idx == 4)
        {
            int value = shopItemInfo._shopPacketInfo.item_limit_max;
            var addSellCountList = QueryData._StoreInfo.GetShopAddSellCountList();
            // Type 4 rows need a minimum VIP level and grant extra stock per VIP level from the
            // add-sell-count list.
            if (shopItemInfo._shopPacketInfo.shop_type_idx == 4)
            {
                if (QueryData._HeroInfo._MemberInfo.vip_level < shopItemInfo._shopPacketInfo.sell_level_min)
                {
                    CreatePopNotice.ShopLowVIPLevel();
                    return;
                }
                value += QueryData._StoreInfo.ShopVIPLevelSellCount(addSellCountList, shopItemInfo._shopPacketInfo.item_index);                
            }
            // Remaining = max + VIP bonus - bought; for example max 5, bonus 2 and 3 bought gives
            // 4 left.
            item_limit = value - item_limit;            
            

            var vipNextInfo = QueryData._StoreInfo.ShopVIPLevelNextItem(addSellCountList, shopItemInfo._shopPacketInfo.item_index);
            // When a higher VIP tier still offers this item, a sold-out item shows the VIP notice
            // instead of the plain sale-complete one.
            if (vipNextInfo != null && item_limit == 0)
            {
                CreatePopNotice.ShopVIPPackageSoldOut();
                return;
            }
        }
        

        if (item_limit == 0)
        {
            CreatePopNotice.ShopSaleComplete();
            return;
        }

        if (shopItemInfo._shopInfo.Category_Idx == (int)eStoreCategory.Guild)
        {
            // With no guild the level counts as -1, so any item whose open_guild_level is 0 or
            // more is refused.
            int openGuildLevel = (QueryData._Guild._guildInfo != null) ? QueryData._Guild._guildInfo.level : -1;
            if (shopItemInfo._shopPacketInfo.open_guild_level > openGuildLevel)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_shop_buy_error2"));
                return;
            }
        }

        // Only renewal or time-limited rows check the deadline; a passed deadline also reloads the
        // list inside CheckTimeOver.
        if (shopItemInfo._shopInfo.Renewal == 1 || shopItemInfo._shopInfo.Time_Setting == 1)
        {
            if (CheckTimeOver(shopItemInfo))
            {
                return;
            }
        }


        ItemHeader itemData = ItemHeader.GetItemHeader(shopItemInfo._shopPacketInfo.item_index);
        // Package items open the contents popup; other items get a buy dialog labelled "name x
        // count", showing the currency and the price.
        if (itemData._item_Type_Idx == eItem_Type_Idx.Package)
        {
            UIManager._Instance.CreatePackageItemPopupShop(shopItemInfo, delegate
            {
                BuyConfirm(shopItemInfo);
            });
        }
        else
        {
            BLUtils.CreateDialoguePopStoreItem(
                UIPopup.ePopLayer.Layer_2
                , DataString.GetUIString("ui_item_buy")
                , DataString.GetUIString("ui_item_buy_message")
                , string.Format("{0}x{1}", itemData._Item_Name, shopItemInfo._shopPacketInfo.item_count)
                , shopItemInfo._shopPacketInfo.money_type
                , shopItemInfo._shopPacketInfo.money_value
                , DataString.GetUIString("common_pop_button_ok_button")
                , DataString.GetUIString("common_pop_button_cancel_button")
                , delegate (bool isOk)
                {
                    // The buy starts only when OK is pressed; cancelling closes the dialog and
                    // does nothing more.
                    if (isOk == true)
                    {
                        BuyConfirm(shopItemInfo);
                    }
                }
                );
        }
    }

    /// <summary>
    /// Reads the table row of the current category and takes End_Time when Time_Setting is 1,
    /// otherwise Renewal_Time. It reports over only if that row renews or is time-limited and the
    /// deadline falls between the last load and now.
    /// </summary>
    private bool IsTimeOver(ShopItemInfo shopItemInfo)
    {
        var table = FindToUseTable(_category);
        DateTime endDate = System.Convert.ToDateTime((table.Time_Setting == 1) ? table.End_Time : table.Renewal_Time);
        return (table.Renewal == 1 || table.Time_Setting == 1) && IsRangeRewelTime(endDate);
    }

    /// <summary>
    /// Inclusive on both ends. With the last load at 10:00 and now 10:45, a deadline of 10:30 is
    /// true, while 09:50 is false because it passed before the list was loaded.
    /// </summary>
    private bool IsRangeRewelTime(DateTime dateCheckTime)
    {
        return dateCheckTime >= _lastUpdateTime && dateCheckTime <= DateTime.Now;
    }

    /// <summary>
    /// When the deadline has passed it shows the wanderer or general failure notice. It then
    /// switches to the store's first category and asks the server for that list. It returns true so
    /// the caller drops the purchase.
    /// </summary>
    private bool CheckTimeOver(ShopItemInfo shopItemInfo)
    {

        if (IsTimeOver(shopItemInfo))
        {
            if (shopItemInfo._shopInfo.Time_Setting == 1)
            {
                CreatePopNotice.ShopWanderBuyFail();
            }
            else
            {
                CreatePopNotice.ShopBuyFail();
            }

            // Falls back to element 0 of the current store's rows; SendPacket then loads that
            // category and rebuilds the view.
            _useTableInfo = GameData.GetTable<DataTable.Shop_Base_Info>().FindCategoryList(_storeType);
            _category = (eStoreCategory)_useTableInfo[0].Category_Idx;

            SendPacket();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks the deadline again, because a confirm dialog can stay open across it. It then checks
    /// the balance on the client and sends the buy request for the current `_category`, not for the
    /// item's own Category_Idx. Guild uses the guild call, Package and PackageSub the jewel call,
    /// and the rest the make call.
    /// </summary>
    private void BuyConfirm(ShopItemInfo shopItemInfo)
    {
        if (shopItemInfo._shopInfo.Renewal == 1 || shopItemInfo._shopInfo.Time_Setting == 1)
        {
            if (CheckTimeOver(shopItemInfo))
            {
                return;
            }
        }

        if (CheckCost((eItem_Type_Idx)shopItemInfo._shopPacketInfo.money_type, shopItemInfo._shopPacketInfo.money_value) == false)
        {
            // Each shortage gets its own popup; for gems the price goes to UIContentChecker. A
            // currency type not listed here shows nothing, but the return below still stops the
            // purchase.
            switch ((eItem_Type_Idx)shopItemInfo._shopPacketInfo.money_type)
            {
                case eItem_Type_Idx.Survival_Point:
                case eItem_Type_Idx.Guild_Point:
                case eItem_Type_Idx.Pvp_Point:
                case eItem_Type_Idx.Arena_Point:
                    CreatePopNotice.NotEnoughEtc();
                    break;
                case eItem_Type_Idx.Gold:
                    CreatePopNotice.NotEnoughGold();
                    break;
                case eItem_Type_Idx.Cash_Real:
                case eItem_Type_Idx.Cash_Free:
                    UIContentChecker.EnoughtGemLessGemCreatePop(shopItemInfo._shopPacketInfo.money_value
                        , DataString.GetUIString("Jam_Lack_Popup")
                        , null
                        , null
                        , null
                        , null);
                    break;
            }
            return;
        }


        if (_category == eStoreCategory.Guild)
        {
            ServerControl._RealServer.ShopGuildBuy((int)_category, shopItemInfo._shopPacketInfo.slot_idx, shopItemInfo._shopPacketInfo.item_index, delegate (string result)
            {
                UIManager._Instance.UpdateTopMenu();

                PlayBuySound();
                SendPacketCallBack();

                if (_category == eStoreCategory.General)
                {
                    QuestProcessMgr.Check_BuyNormalShop_Complete(1, true);
                }
            });
        }
        else if (_category == eStoreCategory.Package || _category == eStoreCategory.PackageSub)
        {
            ServerControl._RealServer.ShopJewelBuy((int)_category, shopItemInfo._shopPacketInfo.slot_idx, shopItemInfo._shopPacketInfo.item_index, delegate (string result)
            {
                UIManager._Instance.UpdateTopMenu();

                PlayBuySound();
                SendPacketCallBack();

                if (_category == eStoreCategory.General)
                {
                    QuestProcessMgr.Check_BuyNormalShop_Complete(1, true);
                }
            });
        }
        else
        {
            // Besides rebuilding, the success callback reports General purchases to the
            // normal-shop quest and Gold or Stamina purchases to the money-buy quest for that
            // category.
            ServerControl._RealServer.ShopMakeBuy((int)_category, shopItemInfo._shopPacketInfo.slot_idx, shopItemInfo._shopPacketInfo.item_index, delegate (string result)
            {
                UIManager._Instance.UpdateTopMenu();

                PlayBuySound();
                SendPacketCallBack();

                if (_category == eStoreCategory.General)
                {
                    QuestProcessMgr.Check_BuyNormalShop_Complete(1, true);
                }
                else if (_category == eStoreCategory.Gold || _category == eStoreCategory.Stamina)
                {
                    QuestProcessMgr.Check_BuyMoney_Complete(_category, 1, true);
                }
            });
        }
    }

    /// <summary>
    /// Plays a purchase sound after a successful buy or package purchase.
    /// </summary>
    private void PlayBuySound()
    {
        // sound
        int soundID = BLUtils._Random.Next(70003, 70004);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(soundID, 1f, false);
    }

    /// <summary>
    /// Same two-step SDK flow as ChargeShopItemClick, using the event calls. PayEvent gets the
    /// event index, the product id, a 0 and the VIP level, and UpdatePayEventData gets the event
    /// and charge indexes. The quest report uses the event entry's Sell_Money_Cost.
    /// </summary>
    private void BuyConfirmEventCharge(ShopItemInfo shopItemInfo)
    {
        Singleton<SDKManager>._Instance.PayEvent(delegate (object o)
        {
            Singleton<SDKManager>._Instance.UpdatePayEventData(delegate (string done)
            {
                ServerControl._RealServer.ShowUIConnecting(false);
                ServerControl._RealServer._OnError = null;

                QuestProcessMgr.Check_UseCash_Complete(shopItemInfo._chargeEventShopInfo.Sell_Money_Cost);
                UIManager._Instance.UpdateTopMenu();

                SingletonMono<UIVipManager>.Instance.CheckLevelUp(gameObject, null);

                SendPacketCallBack();
            }, shopItemInfo._chargeEventShopInfo.event_idx, shopItemInfo._chargeEventShopInfo.charge_idx);
        }, shopItemInfo._chargeEventShopInfo.event_idx, shopItemInfo._chargeEventShopInfo.Goods_Register_Id, 0, QueryData._HeroInfo._MemberInfo.vip_level);
    }

    /// <summary>
    /// Maps a currency type to the player's balance field and compares with &gt;=, so an equal
    /// balance is enough. Both cash types draw on the single gem balance, and any type not listed,
    /// Gold included, is checked against gold. Example: an Arena_Point cost of 300 with ar_point
    /// 250 returns false.
    /// </summary>
    private bool CheckCost(eItem_Type_Idx costType, int value)
    {
        if (costType == eItem_Type_Idx.Cash_Free || costType == eItem_Type_Idx.Cash_Real)
        {
            return QueryData._HeroInfo._MemberInfo.gem >= value;
        }

        if (costType == eItem_Type_Idx.Survival_Point)
        {
            return QueryData._HeroInfo._MemberInfo.sr_point >= value;
        }
        else if (costType == eItem_Type_Idx.Arena_Point)
        {
            return QueryData._HeroInfo._MemberInfo.ar_point >= value;
        }
        else if (costType == eItem_Type_Idx.Pvp_Point)
        {
            return QueryData._HeroInfo._MemberInfo.hr_point >= value;
        }
        else if (costType == eItem_Type_Idx.Guild_Point)
        {
            return QueryData._HeroInfo._MemberInfo.guild_coin >= value;
        }
        return QueryData._HeroInfo._MemberInfo.gold >= value;
    }

    //상인 이미지 보이기 / 감추기
    private void SetStoreNpc()
    {
        // Only the Wanderer category shows the illustration; every other category hides it.
        if (this._category != eStoreCategory.Wanderer)
        {
            BLUtils.SetGameObjectActive(this._storeIllust.gameObject, false);
            return;
        }
        BLUtils.SetGameObjectActive(this._storeIllust.gameObject, true);
    }


    /// <summary>
    /// Refills the reused list from the table on every call, so the tab order always follows the
    /// table's store list.
    /// </summary>
    public void SetStoreList()
    {
        if (_storeList == null)
        {
            _storeList = new List<eStoreType>();
        }

        _storeList.Clear();
        var infos = GameData.GetTable<DataTable.Shop_Base_Info>().GetStoreList();
        foreach (var info in infos)
        {
            _storeList.Add((eStoreType)info);
        }
    }

    /// <summary>
    /// Free refreshes left = Free_Renewal + VIP bonus - refreshes used; for example 2 + 1 - 1 shows
    /// "x2". With no table row for the category it returns early, and the widgets keep their last
    /// state.
    /// </summary>
    private void SetRefreshObjs()
    {
        var table = GameData.GetTable<DataTable.Shop_Base_Info>().FindCategory(_category);
        if (table == null)
        {
            return;
        }

        int vipMax = SingletonMono<UIVipManager>.Instance.GetMaxContentBuyCount(eVIPContent.shopRefresh);
        int refreshMax = (table.Free_Renewal + vipMax);
        int freeCount = refreshMax - QueryData._StoreInfo.GetFreeRefreshCount();

        //길드 상점만 예외가 존재한다.
        bool isShowRefeshBtn = table.User_Renewal_Forced == 1;
        // Without a guild the guild store hides the button even when forced renewal is on.
        isShowRefeshBtn = (_category != eStoreCategory.Guild) ? isShowRefeshBtn : isShowRefeshBtn && QueryData._Guild.HaveGuild();

        BLUtils.SetGameObjectActive(_storeRefreshBtn, isShowRefeshBtn);
        // The VIP tip line shows only on the PackageSub category.
        BLUtils.SetGameObjectActive(_tipVIPLine, _category == eStoreCategory.PackageSub);

        BLUtils.SetGameObjectActive(_storeRefreshObj, table.Renewal == 1);
        // The free count hides at zero, while the button may still show for cash-paid refreshes.
        BLUtils.SetGameObjectActive(_refreshFreeCount.gameObject, isShowRefeshBtn && freeCount > 0);
        BLUtils.SetLabelText(_refreshFreeCount, string.Format("x{0}", BLUtils.SetCommaString(freeCount)));

        BLUtils.SetLabelText(_refreshRemainLabel, DataString.GetUIString((table.Time_Setting == 1) ? "Shop_Wandering_Text" : "Shop_Renewal_Text"));

        if (table.Renewal == 1 || table.Time_Setting == 1)
        {
            // Stops every coroutine on this component, so only one countdown runs; the new one
            // reads the current category's end time.
            StopAllCoroutines();
            StartCoroutine("_coRemainTime");
        }
    }

    /// <summary>
    /// Linear search over the current store's rows only; it returns null when the category is not
    /// among them.
    /// </summary>
    private Model.Shop_Base_Info FindToUseTable(eStoreCategory category)
    {
        foreach (Model.Shop_Base_Info shop_Base_Info in _useTableInfo)
        {
            if (shop_Base_Info.Category_Idx == (int)category)
            {
                return shop_Base_Info;
            }
        }

        return null;
    }

    /// <summary>
    /// Matches on the pair of event index and charge index; it returns null when the player has no
    /// buy record for that entry.
    /// </summary>
    private PacketModel.EventChargeBMBuyInfo FindToEventChargeBMBuyInfo(PacketModel.EventChargeBMList itemList)
    {
        var eventChargeInfos = QueryData._StoreInfo.GetEventChargeBMBuyInfo();
        foreach (var info in eventChargeInfos)
        {
            if (info.event_idx == itemList.event_idx && info.charge_idx == itemList.charge_idx)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads the end time once at start and rewrites the label every second until stopped. After
    /// the end it shows zero and keeps looping. It is started by name in SetRefreshObjs, so
    /// renaming the method breaks the countdown.
    /// </summary>
    private IEnumerator _coRemainTime()
    {
        WaitForSeconds delay = new WaitForSeconds(1);
        Model.Shop_Base_Info table = FindToUseTable(_category);

        System.DateTime endTime = CalEndTime(table);
        while (true)
        {
            long ticks = endTime.Ticks - System.DateTime.Now.Ticks;
            // A past end time, or negative ticks, shows zero instead of a negative duration.
            if (endTime >= System.DateTime.Now && ticks >= 0)
            {
                System.TimeSpan timeSpan = new System.TimeSpan(ticks);
                // TotalSeconds is truncated to whole seconds by the int cast.
                _refreshRemainTime.text = BLUtils.SecHourMinSecToString((int)timeSpan.TotalSeconds);
            }
            else
            {
                _refreshRemainTime.text = BLUtils.SecHourMinSecToString(0);
            }
            yield return delay;
        }
    }

    /// <summary>
    /// Time-limited rows use End_Time as it is. Renewal rows use Renewal_Time and move it one day
    /// forward if it has already passed: a value of today 05:00 read at 07:00 becomes tomorrow
    /// 05:00. Only one day is added.
    /// </summary>
    private System.DateTime CalEndTime(Model.Shop_Base_Info table)
    {
        System.DateTime result = System.Convert.ToDateTime((table.Time_Setting == 1) ? table.End_Time : table.Renewal_Time);
        if (table.Time_Setting != 1 && result < System.DateTime.Now)
        {
            result = result.AddDays(1.0);
        }
        return result;
    }
    /// <summary>
    /// Copies the package fields onto the charge entry one by one, so package items can go through
    /// ChargeShopItemClick, which reads Goods_Register_Id and Sell_Money_Cost from
    /// `_chargeShopInfo`.
    /// </summary>
    private void SetPackageShopListToChargeShopList(ref PacketModel.ChargeShopList chargeShopList, PacketModel.PackageShopList packageShopList)
    {
        chargeShopList.Slot_Num = packageShopList.Slot_Num;
        chargeShopList.Sell_Item_Value = packageShopList.Sell_Item_Value;
        chargeShopList.Sell_Bonus_Item_Value = packageShopList.Sell_Bonus_Item_Value;
        chargeShopList.First_Sell_Bonus_Item_Value = packageShopList.First_Sell_Bonus_Item_Value;
        chargeShopList.Buy_Money_Type_Idx = packageShopList.Buy_Money_Type_Idx;
        chargeShopList.Sell_Money_Cost = packageShopList.Sell_Money_Cost;
        chargeShopList.Sales_Left_Icon_Type = packageShopList.Sales_Left_Icon_Type;
        chargeShopList.Sales_Right_Icon_Type = packageShopList.Sales_Right_Icon_Type;
        chargeShopList.Icon_Resource = packageShopList.Icon_Resource;
        chargeShopList.Sell_Item_Name = packageShopList.Sell_Item_Name;
        chargeShopList.Goods_Id = packageShopList.Goods_Id;
        chargeShopList.Goods_Number = packageShopList.Goods_Number;
        chargeShopList.Goods_Name = packageShopList.Goods_Name;
        chargeShopList.Goods_Price = packageShopList.Goods_Price;
        chargeShopList.Goods_Register_Id = packageShopList.Goods_Register_Id;
        chargeShopList.Goods_Describe = packageShopList.Goods_Describe;
        chargeShopList.Goods_Type = packageShopList.Goods_Type;
    }

    /// <summary>
    /// Turns the cached server list for `_category` into ShopItemInfo entries, each joined to the
    /// category's table row, then builds the grid. Each branch fills different fields, so the click
    /// handlers may only read the fields their category fills. Cash fills the charge info, Package
    /// fills both, CashEvent fills the event info and buy record, and the rest fill the packet
    /// info.
    /// </summary>
    private void SetData()
    {
        ArrayList data = new ArrayList();
        Model.Shop_Base_Info shopInfo = FindToUseTable(this._category);
        if (this._category == eStoreCategory.Cash)
        {
            List<PacketModel.ChargeShopList> chargeShopList = QueryData._StoreInfo.GetChargeShopList();
            foreach (PacketModel.ChargeShopList item in chargeShopList)
            {
                ShopItemInfo shopItemInfo = new ShopItemInfo();
                shopItemInfo._chargeShopInfo = item;
                shopItemInfo._shopInfo = shopInfo;
                data.Add(shopItemInfo);
            }
        }
        else if (this._category == eStoreCategory.Package)
        {
            List<PacketModel.PackageShopList> chargePackageList = QueryData._StoreInfo.GetPackageShopList();

            foreach (var item in chargePackageList)
            {
                ShopItemInfo shopItemInfo = new ShopItemInfo();
                shopItemInfo._chargeShopInfo = new PacketModel.ChargeShopList();
                shopItemInfo._shopPacketInfo = new SubMemberShopInfo();

                shopItemInfo._shopPacketInfo.SetBase(item);
                SetPackageShopListToChargeShopList(ref shopItemInfo._chargeShopInfo, item);
                shopItemInfo._shopInfo = shopInfo;
                data.Add(shopItemInfo);
            }
        }
        else if (this._category == eStoreCategory.Gold || this._category == eStoreCategory.Stamina)
        {
            List<PacketModel.MemberShopList> mileageShopList = QueryData._StoreInfo.GetShopList(this._category);
            foreach (PacketModel.MemberShopList item in mileageShopList)
            {
                ShopItemInfo shopItemInfo = new ShopItemInfo();
                shopItemInfo._chargeShopInfo = new PacketModel.ChargeShopList();
                // For Gold and Stamina the discount rate is stored in Sell_Money_Cost, and both
                // sale icons are cleared.
                shopItemInfo._chargeShopInfo.Sell_Money_Cost = item.discount_rate;
                shopItemInfo._chargeShopInfo.Sales_Left_Icon_Type = 0;
                shopItemInfo._chargeShopInfo.Sales_Right_Icon_Type = 0;

                SubMemberShopInfo shopPacketInfo = new SubMemberShopInfo();
                shopPacketInfo.SetBase(item);
                shopItemInfo._shopPacketInfo = shopPacketInfo;
                shopItemInfo._shopInfo = shopInfo;
                data.Add(shopItemInfo);
            }
        }
        else if (this._category == eStoreCategory.CashEvent)
        {
            // Drops entries of the Content charge-popup event; SendPacket uses the same filter, so
            // the product ids it checks match the items shown.
            List<PacketModel.EventChargeBMList> itemList = QueryData._StoreInfo.GetEventChargeBMList().FindAll(o => { return o.event_idx != (int)BasisType.eEvent_ChargePopup_Index.Content; });
            foreach (var info in itemList)
            {
                ShopItemInfo shopItemInfo = new ShopItemInfo();
                shopItemInfo._chargeEventShopInfo = info;
                shopItemInfo._chargeEventBuyInfo = FindToEventChargeBMBuyInfo(info);
                shopItemInfo._shopInfo = shopInfo;
                data.Add(shopItemInfo);
            }
        }
        else if (this._category == eStoreCategory.Guild)
        {
            var guildShopInfos = QueryData._StoreInfo.GetGuildShopInfo();
            foreach (var guildShop in guildShopInfos)
            {
                SubMemberShopInfo subMemberShopInfo = new SubMemberShopInfo();
                subMemberShopInfo.SetBase(guildShop);
                ShopItemInfo shopItemInfo = new ShopItemInfo();
                shopItemInfo._shopPacketInfo = subMemberShopInfo;
                shopItemInfo._shopInfo = shopInfo;
                data.Add(shopItemInfo);
            }
        }
        else if (_category == eStoreCategory.PackageSub)
        {
            var packageShop = QueryData._StoreInfo.GetJewelShopList(_category == eStoreCategory.Package);
            foreach (var jewelShop in packageShop)
            {
                SubMemberShopInfo subMemberShopInfo = new SubMemberShopInfo();
                subMemberShopInfo.SetBase(jewelShop);
                ShopItemInfo shopItemInfo = new ShopItemInfo();
                shopItemInfo._shopPacketInfo = subMemberShopInfo;
                shopItemInfo._shopInfo = shopInfo;
                data.Add(shopItemInfo);
            }
        }
        else
        {
            List<PacketModel.MemberShopList> memberShopList = QueryData._StoreInfo.GetShopList(this._category);
            foreach (PacketModel.MemberShopList item in memberShopList)
            {
                SubMemberShopInfo shopPacketInfo = new SubMemberShopInfo();
                shopPacketInfo.SetBase(item);
                ShopItemInfo shopItemInfo = new ShopItemInfo();
                shopItemInfo._shopPacketInfo = shopPacketInfo;
                shopItemInfo._shopInfo = shopInfo;
                data.Add(shopItemInfo);
            }
        }
        SetStoreGridInfo(data);
    }

    private void SetPurchaseData()
    {
    }

    /// <summary>
    /// Destroys the previous items, picks prefab and cell size by category, and creates one item
    /// per entry with the click handler registered. For normal categories maxPerLine is half the
    /// count rounded up; 7 items give 4 per line, making two lines. CashEvent uses 0, which NGUI's
    /// grid treats as no per-line limit.
    /// </summary>
    private void SetStoreGridInfo(System.Collections.ArrayList data)
    {
        string prefabPath = string.Empty;
        if (_gridItemList.Count > 0)
        {
            _gridItemList.ForEach(o => Destroy(o));
            _gridItemList.Clear();
        }

        if (_category == eStoreCategory.CashEvent)
        {
            prefabPath = _prefabsPath[1];
            _grid.cellHeight = _cashEventGridWH.y;
            _grid.cellWidth = _cashEventGridWH.x;
            _grid.maxPerLine = 0;
        }
        else
        {
            if (_category == eStoreCategory.Cash || _category == eStoreCategory.Package)
            {
                prefabPath = _prefabsPath[2];
            }
            else
            {
                prefabPath = _prefabsPath[0];
            }
            _grid.cellHeight = _normalGridWH.y;
            _grid.cellWidth = _normalGridWH.x;
            _grid.maxPerLine = BLUtils.RountToIntUp(data.Count / 2f);
        }

        
        foreach (object item in data)
        {
            var shopItemInfo = item as ShopItemInfo;
            var go = BLUtils.CreateGameObjectWithParent(_grid.gameObject, prefabPath);
            UIDataModel.StroreItemObject StroreItemObject = go.GetComponent<UIDataModel.StroreItemObject>();
            StroreItemObject.SetBaseGridData(shopItemInfo);
            StroreItemObject.RegistOnClickCallback(this.StoreItemClick);
            // New items start far off-screen and stay there until the grid repositions them.
            StroreItemObject.transform.localPosition = new Vector3(0.0f, -10000f, 0.0f);

            _gridItemList.Add(go);
        }
        this._scrollView.ResetPosition();
        // The scroll view is reset first; the grid then lays out the new children on its next
        // update.
        this._grid.repositionNow = true;
    }

    /// <summary>
    /// True from Create until Exit.
    /// </summary>
    public bool isOpen()
    {
        return _isOpen;
    }

    /// <summary>
    /// Stops the countdown coroutine before calling `_OnExit`.
    /// </summary>
    public override void Exit()
    {
        base.Exit();
        _isOpen = false;
        StopAllCoroutines();

        if (_OnExit != null)
        {
            _OnExit();
        }
    }

    /// <summary>
    /// Tab i shows `_storeList[i]`. Tabs past the list length, and stores with no category rows,
    /// are hidden. The active store's tab is enabled, and each tab keeps its store type as its
    /// unique index for StoreTabChange and TabChange.
    /// </summary>
    private void SetStoreTabObjs()
    {
        List<UITabButton> tabObjects = this._storeTabControl.GetTabObjects();
        for (int i = 0; i < tabObjects.Count; i++)
        {
            if ((this._storeList.Count > i))
            {
                List<Model.Shop_Base_Info> infos = GameData.GetTable<DataTable.Shop_Base_Info>().FindCategoryList(_storeList[i]);
                if (infos == null || infos.Count == 0)
                {
                    tabObjects[i].Hide();
                    continue;
                }

                tabObjects[i].Show();
                if (_storeType == _storeList[i])
                {
                    tabObjects[i].EnableTab();
                }
                else
                {
                    tabObjects[i].DisableTab();
                }


                tabObjects[i].SetTabName(DataString.GetUIString(GameData.GetTable<DataTable.Shop_Base_Info>().GetStoreNameKey(_storeList[i])));
                tabObjects[i].SetUniqueIndex((int)_storeList[i]);
                SetTapNoti(tabObjects[i], false);
            }
            else
            {
                tabObjects[i].Hide();
            }
        }
    }

    /// <summary>
    /// Resets to the new store's first category and sends the request; the screen is redrawn only
    /// in the server callback.
    /// </summary>
    private void StoreTabChange(UITabButton sc)
    {
        this._storeType = (eStoreType)sc.GetUniqueIndex();
        this._useTableInfo = GameData.GetTable<DataTable.Shop_Base_Info>().FindCategoryList(_storeType);
        this._category = (eStoreCategory)this._useTableInfo[0].Category_Idx;
        SendPacket();
        CheckGuestUser(_storeType, _category);
    }

    /// <summary>
    /// Every request ends in SendPacketCallBack. Categories that isNormalStyleShop accepts always
    /// use the default list call, whatever branch below would match. For Package, CashEvent and
    /// Cash, the connecting indicator stays up after the rebuild while the IAP module checks the
    /// product ids, and the check's callback hides it.
    /// </summary>
    private void SendPacket()
    {
        if (QueryData._StoreInfo.isNormalStyleShop(_category) == true)
        {
            ServerControl._RealServer.ShopDefaultList((int)_category, delegate (string result)
            {
                SendPacketCallBack();
            });

        }
        else if (_category == eStoreCategory.Package)
        {
            ServerControl._RealServer.ShopPackageList((int)_category, delegate (string result)
            {
                SendPacketCallBack();

                ServerControl._RealServer.ShowUIConnecting(true);
                List<string> productKeys = new List<string>();
                List<PacketModel.PackageShopList> infos = QueryData._StoreInfo.GetPackageShopList();
                foreach (var info in infos)
                {
                    productKeys.Add(info.Goods_Register_Id);
                }
                SingletonMono<SDKIAPModule>._Instance.CheckProductList(productKeys, delegate(string onResult)
                {
                    ServerControl._RealServer.ShowUIConnecting(false);
                });
            });
        }
        else if (_category == eStoreCategory.PackageSub)
        {
            ServerControl._RealServer.ShopJewelList((int)_category, delegate (string result)
            {
                SendPacketCallBack();
            });
        }
        else if (_category == eStoreCategory.Wanderer)
        {
            ServerControl._RealServer.ShopDefaultList((int)_category, delegate (string result)
            {
                SendPacketCallBack();
            });
        }
        else if (_category == eStoreCategory.Survival)
        {
            ServerControl._RealServer.ShopDefaultList((int)_category, delegate (string result)
            {
                SendPacketCallBack();
            });
        }
        else if (_category == eStoreCategory.Guild)
        {
            // With a guild, GuildInfo is fetched first, so the guild level that DefaultItemclick
            // compares is current before the list arrives.
            if (QueryData._Guild.HaveGuild())
            {
                ServerControl._RealServer.GuildInfo(delegate (string result)
                {
                    ServerControl._RealServer.ShopGuildList((int)_category, delegate (string result1)
                    {
                        SendPacketCallBack();
                    });
                });
            }
            else
            {
                ServerControl._RealServer.ShopGuildList((int)_category, delegate (string result1)
                {
                    SendPacketCallBack();
                });
            }
        }
        else if (_category == eStoreCategory.Veterans_Shop)
        {
            ServerControl._RealServer.ShopDefaultList((int)_category, delegate (string result)
            {
                SendPacketCallBack();
            });
        }
        else if (_category == eStoreCategory.Arena_Shop)
        {
            ServerControl._RealServer.ShopDefaultList((int)_category, delegate (string result)
            {
                SendPacketCallBack();
            });
        }
        else if (_category == eStoreCategory.CashEvent)
        {
            ServerControl._RealServer.EventChargeBMInfo(delegate (string result)
            {
                SendPacketCallBack();
                ServerControl._RealServer.ShowUIConnecting(true);
                List<string> productKeys = new List<string>();
                List<PacketModel.EventChargeBMList> itemList = QueryData._StoreInfo.GetEventChargeBMList().FindAll(o => { return o.event_idx != (int)BasisType.eEvent_ChargePopup_Index.Content; });
                foreach (var info in itemList)
                {
                    productKeys.Add(info.Goods_Register_Id);
                }
                SingletonMono<SDKIAPModule>._Instance.CheckProductList(productKeys, delegate (string onResult)
                {
                    ServerControl._RealServer.ShowUIConnecting(false);
                });
            });
        }
        else if (_category == eStoreCategory.Cash)
        {
            ServerControl._RealServer.ShopChargeList(delegate (string result)
            {
                SendPacketCallBack();
                ServerControl._RealServer.ShowUIConnecting(true);
                List<string> productKeys = new List<string>();
                List<PacketModel.ChargeShopList> infos = QueryData._StoreInfo.GetChargeShopList();
                foreach (var info in infos)
                {
                    productKeys.Add(info.Goods_Register_Id);
                }
                SingletonMono<SDKIAPModule>._Instance.CheckProductList(productKeys, delegate (string onResult)
                {
                    ServerControl._RealServer.ShowUIConnecting(false);
                });
            });
        }
        else
        {
            ServerControl._RealServer.ShopDefaultList((int)_category, delegate (string result)
            {
                SendPacketCallBack();
            });
        }
    }

    /// <summary>
    /// Shared rebuild after any server reply. PackageSub is sorted first so the grid follows the
    /// sorted order. The load time is stamped last, so deadline checks only count deadlines after
    /// this load.
    /// </summary>
    private void SendPacketCallBack()
    {
        if (_category == eStoreCategory.PackageSub)
        {
            QueryData._StoreInfo.SortPackageList();
        }
        _useTableInfo = GameData.GetTable<DataTable.Shop_Base_Info>().FindCategoryList(_storeType);
        SetCategoryTapObjs();
        SetData();
        SetStoreNpc();
        SetRefreshObjs();
        SetNowTime();
    }

    /// <summary>
    /// Tab i shows `_useTableInfo[i]`, labelled through the row's Category_Type string key; extra
    /// tabs are hidden. The points panel shows only for the Contents store. Survival, Arena,
    /// Veterans and Guild show their own balance; any other category shows 0 with an empty label.
    /// </summary>
    private void SetCategoryTapObjs()
    {
        List<UITabButton> tabObjects = _categoryTabControl.GetTabObjects();
        int i;
        for (i = 0; i < tabObjects.Count; i++)
        {
            if (_useTableInfo.Count <= i)
            {
                tabObjects[i].Hide();
                continue;
            }
            tabObjects[i].Show();
            if (_category == (eStoreCategory)_useTableInfo[i].Category_Idx)
            {
                tabObjects[i].EnableTab();
            }
            else
            {
                tabObjects[i].DisableTab();
            }

            tabObjects[i].SetTabName(DataString.GetUIString(_useTableInfo[i].Category_Type));
            tabObjects[i].SetUniqueIndex(_useTableInfo[i].Category_Idx);
            SetTapNoti(tabObjects[i], true);
        }

        BLUtils.SetGameObjectActive(_contentsPointInfo, _storeType == eStoreType.Contents);
        _contentsPointSprite.spriteName = BLUtils.GetContentsPointSprite(_category);

        string pointDesc = string.Empty;
        int pointValue = 0;
        switch (_category)
        {
            case eStoreCategory.Survival:
                pointDesc = DataString.GetUIString("shop_survival_coin");
                pointValue = QueryData._HeroInfo._MemberInfo.sr_point;
                break;
            case eStoreCategory.Arena_Shop:
                pointDesc = DataString.GetUIString("shop_Arena_coin");
                pointValue = QueryData._HeroInfo._MemberInfo.ar_point;
                break;
            case eStoreCategory.Veterans_Shop:
                pointDesc = DataString.GetUIString("shop_PVP_coin");
                pointValue = QueryData._HeroInfo._MemberInfo.hr_point;
                break;
            case eStoreCategory.Guild:
                pointDesc = DataString.GetUIString("shop_Guild_coin");
                pointValue = QueryData._HeroInfo._MemberInfo.guild_coin;
                break;
        }

        BLUtils.SetLabelText(_contentsPointValue, BLUtils.SetCommaString(pointValue));
        BLUtils.SetLabelText(_contentsPointDesc, pointDesc);
    }

    /// <summary>
    /// Only the category changes; the store stays, and the redraw happens in the server callback.
    /// </summary>
    private void CategoryTabChange(UITabButton sc)
    {
        this._category = (eStoreCategory)sc.GetUniqueIndex();
        SendPacket();
    }

    /// <summary>
    /// Selects a store from code by clicking the visible tab whose unique index matches; if no
    /// visible tab matches, nothing happens.
    /// </summary>
    private void TabChange(eStoreType storeType)
    {
        List<UITabButton> tabObjects = _storeTabControl.GetTabObjects();
        for (int i = 0; i < tabObjects.Count; ++i)
        {
            if (tabObjects[i].IsShow() == false)
            {
                continue;
            }

            if (storeType != (eStoreType)tabObjects[i].GetUniqueIndex())
            {
                continue;
            }

            _storeType = storeType;
            tabObjects[i].Click_Tab();
            break;
        }
    }

    /// <summary>
    /// Only a tab whose unique index equals the value of eStoreType.Wandering gets the table's
    /// notice flag, and every other tab is cleared. Store tabs and category tabs use the same
    /// comparison.
    /// </summary>
    private void SetTapNoti(UITabButton tapObject, bool isCategory)
    {
        var wanderIdx = (int)eStoreType.Wandering;
        if (tapObject.GetUniqueIndex() == wanderIdx)
        {
            tapObject.SetNoti(GameData.GetTable<DataTable.Shop_Base_Info>().IsNoti());
            return;
        }
        tapObject.SetNoti(false);
    }
    #endregion

    #region OnEvent
    /// <summary>
    /// Here the free count is the number of free refreshes used, so refreshMax - freeCount is how
    /// many are left. If any are left, a free refresh is sent. Otherwise a cash refresh is offered,
    /// priced by the Renewal_Cost row for the next cash refresh. With cashMax 5 and 2 used, row 3
    /// sets the price and the dialog shows 3 left.
    /// </summary>
    public void Click_StoreRefresh()
    {
        int vipMax = SingletonMono<UIVipManager>.Instance.GetMaxContentBuyCount(eVIPContent.shopRefresh);
        Model.Shop_Base_Info table = GameData.GetTable<DataTable.Shop_Base_Info>().FindCategory(_category);
        int refreshMax = (table.Free_Renewal + vipMax);
        int freeCount = QueryData._StoreInfo.GetFreeRefreshCount();
        int cashCount = QueryData._StoreInfo.GetCashRefreshCount();
        int cashMax = (int)GameData.GetBalanceTableValueByFloat(Balance.Shop_Renewal_Max_Number);

        // A balance limit of 0 means no cash refreshes at all.
        if (cashMax == 0)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("ui_shop_selllist_refreah_number_over"));
            return;
        }
        if (refreshMax - freeCount == 0 && cashCount >= cashMax)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("ui_shop_selllist_refreah_number_over"));
            return;
        }

        //free refresh 
        if (refreshMax - freeCount > 0)
        {
            // The refresh call depends on the category, as in BuyConfirm: guild, package (Package
            // and PackageSub), or general.
            if (_category == eStoreCategory.Guild)
            {
                ServerControl._RealServer.ShopGuildRefresh((int)_category, delegate (string result)
                {
                    UIManager._Instance.UpdateTopMenu();
                    SendPacketCallBack();
                });
            }
            else if (_category == eStoreCategory.Package
                || _category == eStoreCategory.PackageSub)
            {
                ServerControl._RealServer.ShopPackageRefresh((int)_category, delegate (string result)
                {
                    UIManager._Instance.UpdateTopMenu();
                    SendPacketCallBack();
                });
            }
            else
            {
                ServerControl._RealServer.ShopRefresh((int)_category, delegate (string result)
                {
                    UIManager._Instance.UpdateTopMenu();
                    SendPacketCallBack();
                });
            }
            return;
        }

        //only cash refresh needProcess
        Model.Renewal_Cost refreshInfo = GameData.GetTable<DataTable.Renewal_Cost>().GetRenewalInfo(cashCount + 1);
        BLUtils.CreateDialoguePopStoreItem(
            UIPopup.ePopLayer.Layer_2
            , DataString.GetUIString("ui_shop_initialization")
            , DataString.GetUIString("ui_shop_initialization_message")
            , DataString.GetUIString("ui_mode_select_number", "{0}", BLUtils.SetCommaString(cashMax - cashCount))
            , refreshInfo.Renewal_Cost_Idx
            , refreshInfo.Renewal_Cost_Value
            , DataString.GetUIString("common_pop_button_ok_button")
            , DataString.GetUIString("common_pop_button_cancel_button")
            , delegate (bool isOk)
            {
                if (isOk == true)
                {
                    // One cost type is checked against gold, and every other against gems. A gem
                    // shortage offers to switch to the Charge store through TabChange.
                    if (refreshInfo.Renewal_Cost_Idx == 9020)
                    {  // 골드
                        if (refreshInfo.Renewal_Cost_Value > QueryData._HeroInfo._MemberInfo.gold)
                        {
                            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("common_gold_buy_check_error"));
                            return;
                        }
                    }
                    else
                    {
                        if (refreshInfo.Renewal_Cost_Value > QueryData._HeroInfo._MemberInfo.gem)
                        {
                            BLUtils.CreateDialoguePopQuestion(DataString.GetUIString("Jam_Lack_Popup"), delegate (bool bYes)
                            {

                                if (bYes)
                                {
                                    TabChange(eStoreType.Charge);
                                }
                            });
                            return;
                        }
                    }

                    // Same three-way request as the free path, sent only after the balance check
                    // passes.
                    if (_category == eStoreCategory.Guild)
                    {
                        ServerControl._RealServer.ShopGuildRefresh((int)_category, delegate (string result)
                        {
                            UIManager._Instance.UpdateTopMenu();
                            SendPacketCallBack();
                        });
                    }
                    else if (_category == eStoreCategory.Package
                        || _category == eStoreCategory.PackageSub)
                    {
                        ServerControl._RealServer.ShopPackageRefresh((int)_category, delegate (string result)
                        {
                            UIManager._Instance.UpdateTopMenu();
                            SendPacketCallBack();
                        });
                    }
                    else
                    {
                        ServerControl._RealServer.ShopRefresh((int)_category, delegate (string result)
                        {
                            UIManager._Instance.UpdateTopMenu();
                            SendPacketCallBack();
                        });
                    }
                }
            });
    }

    public void Click_MoveRuneStore()
    {
        SetRunStore();
    }

    /// <summary>
    /// Loads rune info first, then opens the slate shop with this popup's Hide as its callback.
    /// </summary>
    public void SetRunStore()
    {
        ServerControl._RealServer.RuneInfo(delegate (string result)
        {
            UIManager._Instance.CreateSlateShop(this.Hide);
        });
    }

    public void OnClickVIP()
    {
        // Loads VIP info before opening the VIP UI, so the UI draws fresh data.
        ServerControl._RealServer.VipInfo(delegate (string result)
        {
            UIManager._Instance.CreateUI(eUIPopUpContent.VIP, null);
        });
    }

    public void SetSurvivalLobby(UI_Pop_SurvivalLobby lobby)
    {
        _survivalLobby = lobby;
    }

    /// <summary>
    /// If the category's battle mode is survival and the store was opened from a survival lobby, it
    /// goes back to the lobby. Otherwise it jumps to the category's mode through ShortCutManager.
    /// </summary>
    public void OnClickShortCut()
    {
        var shop = FindToUseTable(_category);
        if (shop.Battle_Mode_Type_Idx == (int)eBattleModeType.Survial && _survivalLobby != null)
        {
            BtnPopUpBack();
        }
        else
        {
            SingletonScene<ShortCutManager>.Instance.ShortCut((eBattleModeType)shop.Battle_Mode_Type_Idx);
        }
    }

    private void CheckGuestUser(eStoreType type, eStoreCategory category)
    {
        // Only the Cash category of the Charge store triggers the guest popup, and only for guest
        // users.
        bool checkStore = (type == eStoreType.Charge) && (category == eStoreCategory.Cash);
        if (Singleton<PublisherManager>._Instance.IsGuestUser)
        {
            if (checkStore)
            {
                UIManager._Instance.CreateBuyChargeCashGuestUser(GusetConnectCancel);
            }
            return;
        }
    }

    private void GusetConnectCancel()
    {
        // Setup only draws cached data, so SendPacket follows to load the General list from the
        // server.
        Setup(eStoreType.Normal, eStoreCategory.General);
        SendPacket();
    }
    #endregion
}
