/*
 * Event shop popup that shows an event's title, period, per-day progress markers and a grid of
 * purchasable items, and handles purchases made from that grid. Setup caches the current open day
 * and VIP level, hides every day layout, and then draws the labels, day markers, item list and
 * downloaded background. The day buttons call BtnOtherOpen to redraw the markers and list for
 * another day. Daily-charge events list in-app charge products paid through the SDK, while other
 * events list event-shop items bought with in-game currency through the server. After a purchase
 * the top menu, notification badges and item grid are redrawn; event and shop data come through
 * getters that keep the first non-null result.
 */
using DataForm;
using DataTable;
using EventSystem;
using Model;
using Network;
using PacketModel;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Shop_Base_Info = Model.Shop_Base_Info;

public class UI_Pop_Event_Shop : UI_Pop_Event_Base
{
    public UILabel[] _titleMainTextLabel;
    public UILabel[] _explainMainTextLabel;
    public UILabel _periodTextLabel;
    public DayInfo[] _dayInfo;
    public UIBaseGrid _storeGrid;
    public GameObject _backgroundInfoObj;

    /// <summary>
    /// One day-progress layout. SetDayInfo picks _dayInfo[open_times - 1], so a 7-day event uses
    /// the seventh entry. The three marker arrays are parallel and indexed by day slot, and they
    /// must be at least as long as _enabledObj, because ResetInfo and SetDayInfo index them up to
    /// its length.
    /// </summary>
    [Serializable]
    public class DayInfo
    {
        public GameObject _dayObj;
        public GameObject[] _enabledObj;
        public GameObject[] _disabledObj;
        public GameObject[] _selectObj;
        public UISlider _totalDaySlider;
        
    }

    int _eventIndex;
    /// <summary>
    /// The 1-based day whose items and select marker are shown; it is 0 when the player has no shop
    /// data.
    /// </summary>
    int _selectOpenTime;
    /// <summary>
    /// Cached VIP level, re-read in UpdateNoti after purchases.
    /// </summary>
    int _vipMyLevel;

    EventBaseInfo _eventData;
    EventShopInfo _eventShopInfo;
    EventShopData _eventShopData;
    Common.Task _task;

    public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
    {
        base.Setup(eventIdx, parentSmall);
        _eventIndex = eventIdx;
        // Starts on the event's current open day. Without player shop data it is 0, which matches
        // no day slot, so no day shows as selected.
        _selectOpenTime = GetEventShopData() != null ? GetEventShopData().cur_open_times : 0;
        _vipMyLevel = QueryData._HeroInfo.GetVipLevel();
        // Grid clicks are routed through StoreItemClick.
        _storeGrid._onClickActionGameObject += StoreItemClick;
        // ResetInfo must run before SetInfo: it hides every layout and title, so SetInfo only
        // re-enables the ones this event uses.
        ResetInfo();
        SetInfo();

        // The chat buttons are hidden only when this popup is hosted inside UI_Pop_EventSmall;
        // PopExit shows them again.
        if (parentSmall != null)
            UIManager._Instance.SetChatBtnAllOpenStyleActive(false);

        // The connecting indicator stays up until the IAP module answers the check on the store
        // product codes of the charge BM list. The callback hides it whatever the result string
        // is.
        ServerControl._RealServer.ShowUIConnecting(true);
        List<string> productCodeList = new List<string>();
        List<EventChargeBMList> data = QueryData._StoreInfo.GetEventChargeBMList();
        foreach (EventChargeBMList bm in data)
        {
            productCodeList.Add(bm.Goods_Register_Id);
        }
        SingletonMono<SDKIAPModule>._Instance.CheckProductList(productCodeList, (string onResult) =>
        {
            ServerControl._RealServer.ShowUIConnecting(false);
        });


    }

    public void BtnOtherOpen(GameObject obj)
    {
        // The clicked day button's GameObject name is its 1-based day number; Convert.ToInt32
        // throws FormatException if the name is not numeric.
        int selectNumber = Convert.ToInt32(obj.name);

        // Clicking the day already shown skips the redraw.
        if (selectNumber == _selectOpenTime) return;
        _selectOpenTime = selectNumber;

        SetDayInfo();
        SetItemInfo();
    }

    /// <summary>
    /// Used as the close callback of the gem-shortage popup in BuyConfirm. It clears the
    /// back-button override before going back, then exits and shows the chat buttons again.
    /// </summary>
    void PopExit()
    {
        ClearBtnPopUpBackReplace();
        BtnPopUpBack();
        Exit();
        UIManager._Instance.SetChatBtnAllOpenStyleActive(true);
    }

    void ResetInfo()
    {
        for (int i = 0; i < _dayInfo.Length; i++)
        {
            for (int j = 0; j < _dayInfo[i]._enabledObj.Length; j++)
            {
                BLUtils.SetGameObjectActive(_dayInfo[i]._enabledObj[j], false);
                BLUtils.SetGameObjectActive(_dayInfo[i]._disabledObj[j], false);
                BLUtils.SetGameObjectActive(_dayInfo[i]._selectObj[j], false);
            }
            _dayInfo[i]._totalDaySlider.value = 0f;
            BLUtils.SetGameObjectActive(_dayInfo[i]._dayObj, false);
        }

        // Every title label's parent is hidden here; SetLabelInfo re-enables only the one it
        // fills.
        for (int i = 0; i < _titleMainTextLabel.Length; i++)
        {
            BLUtils.SetGameObjectActive(_titleMainTextLabel[i].transform.parent.gameObject, false);
        }
    }

    void SetInfo()
    {
        SetLabelInfo();
        SetDayInfo();
        SetItemInfo();
        SetDownLoadTexture(_backgroundInfoObj);
    }

    void SetLabelInfo()
    {
        // 데일리 목록 없는 이벤트 리스트 - 쿠쿠리리크레페, 일일상품 구매하기 이벤트
        bool notDailyEvent = (_eventIndex == (int)eventPopType.Gemini || _eventIndex == (int)eventPopType.DailyCharge || _dayInfo.Length < GetEventShopInfo().open_times);
        // Index 1 labels serve events without a day list: the Gemini and daily-charge events, and
        // any event with more open days than there are day layouts. Index 0 labels serve the rest.
        // SetDayInfo returns early under the same condition, so the two checks must stay in sync.
        UILabel targetMainTitle = notDailyEvent ? _titleMainTextLabel[1] : _titleMainTextLabel[0];
        UILabel targetExplain = notDailyEvent ? _explainMainTextLabel[1] : _explainMainTextLabel[0];

        // Both timestamps are converted to local time. The start shows the date only, the end
        // shows the date with hour and minute, and they are joined as "start ~ end".
        DateTime startTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData().event_progress_start_time);
        DateTime endTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData().event_progress_end_time);
        string periodText = string.Format("{0} ~ {1}", BLUtils.DatYearMonDayToString(startTime), BLUtils.DatYearMonDayHourMinToString(endTime));

        // 기본 적용 정보
        BLUtils.SetLabelText(targetMainTitle, GetEventData().title_text);
        BLUtils.SetLabelText(targetExplain, GetEventData().explain_text);
        BLUtils.SetLabelText(_periodTextLabel, periodText);
        BLUtils.SetGameObjectActive(targetMainTitle.transform.parent.gameObject, true);
    }

    void SetDayInfo()
    {
        // Same no-day-list condition as in SetLabelInfo: nothing is drawn and the layouts stay
        // hidden.
        if (_eventIndex == (int)eventPopType.Gemini || _eventIndex == (int)eventPopType.DailyCharge || _dayInfo.Length < GetEventShopInfo().open_times) return;

        // Open-day counts are 1-based, so subtracting 1 turns them into slot indexes. Without shop
        // data currentOpenDay becomes -1, and every slot counts as not yet open.
        int currentOpenDay = (GetEventShopData() != null ? GetEventShopData().cur_open_times : 0) - 1;
        int openTimes = GetEventShopInfo().open_times - 1;
        int selectNumber = _selectOpenTime - 1;
        // When day_past_open is 1, past days that still have something to buy are shown as enabled
        // rather than disabled.
        bool dayPast = GetEventShopInfo().day_past_open == 1;

        bool havingReward = false;

        // The layout is chosen by event length: open_times 7 uses _dayInfo[6]. The early return
        // above keeps open_times at most _dayInfo.Length.
        DayInfo info = _dayInfo[openTimes];
        BLUtils.SetGameObjectActive(info._dayObj, true);
        // Progress across the event. For example, day 3 of 7 gives 2 / 6 ≈ 0.33, and the last day
        // gives 1.
        info._totalDaySlider.value = (float)currentOpenDay / (float)openTimes;

        for (int i = 0; i < info._enabledObj.Length; i++)
        {
            // isToday is true for days before the current open day, isSale for the current day and
            // isNotYet for later days; exactly one of the three holds for each slot.
            bool isToday = currentOpenDay > i;
            bool isSale = currentOpenDay == i;
            bool isNotYet = currentOpenDay < i;
            bool isSelect = selectNumber == i;

            // Items for day i + 1, or the items tied to no day when that day has none.
            List<EventShopListInfo> list = GetEventShopListInfo(i + 1);

            // HACK : Vip Level 체크 이벤트일 경우 구매가능여부가 중요함..! 
            for (int j = 0; j < list.Count; j++)
            {
                int vipLevel = list[j].sell_vip_level;
                int AddVipLevel = list[j].add_sell_vip_level;
                int sellCount = list[j].sell_count;
                int addCount = list[j].add_sell_count;

                // The extra stock add_sell_count counts only once the player's VIP level reaches
                // add_sell_vip_level. For example, sell_count 2, add_sell_count 1,
                // add_sell_vip_level 5 and VIP 6 give a total of 3.
                int totalSellCount = AddVipLevel > _vipMyLevel ? sellCount : sellCount + addCount;

                int buyCount = list[j].buy_count;

                // An item is still buyable if its VIP requirement is met and fewer than the total
                // have been bought. One such item is enough, so the scan stops there.
                if (_vipMyLevel >= vipLevel && buyCount < totalSellCount)
                {
                    havingReward = true;
                    break;
                }
            }

            // The enabled marker shows for a past day with something buyable when day_past_open is
            // set, or for the selected day; otherwise it shows only for the current day.
            BLUtils.SetGameObjectActive(info._enabledObj[i], (dayPast && isToday && havingReward || isSelect) ? true : isSale);
            // The disabled marker shows for a past day when day_past_open is off, or for any
            // unselected, non-current day with nothing buyable; otherwise it shows only for future
            // days.
            BLUtils.SetGameObjectActive(info._disabledObj[i], (!dayPast && isToday || !havingReward && !isSelect && !isSale) ? true : isNotYet);
            BLUtils.SetGameObjectActive(info._selectObj[i], isSelect);
        }

    }

    void SetItemInfo()
    {
        // Builds the grid rows as ShopItemInfo objects. A single Shop_Base_Info instance is shared
        // by every row built in this call and carries only Category_Idx.
        ArrayList dataList = new ArrayList();
        Shop_Base_Info shopInfo = new Shop_Base_Info();

        // 일일 충전 구매하기 이벤트
        if (_eventIndex == (int)eventPopType.DailyCharge)
        {
            List<EventChargeBMList> data = QueryData._StoreInfo.GetEventChargeBMList((eventPopType)_eventIndex);
            foreach (EventChargeBMList list in data)
            {
                ShopItemInfo item = new ShopItemInfo();
                item._chargeEventShopInfo = list;
                // The buy record for this charge product, or null if none matches;
                // DailyChargeBmItemclick treats null as zero bought.
                item._chargeEventBuyInfo = FindToEventChargeBMBuyInfo(list);
                // ToolTip 구입하기 버튼 세팅을 위해 추가
                shopInfo.Category_Idx = (int)Shop_Category.ChargeBM;
                item._shopInfo = shopInfo;
                dataList.Add(item);
            }
        }

        // 일반 상품 구매하기
        else
        {
            // Rows for the selected day, falling back to the day-independent rows. With
            // _selectOpenTime 0, only those open_times 0 rows are found.
            List<EventShopListInfo> dayOpenList = GetEventShopListInfo(_selectOpenTime);

            foreach (EventShopListInfo list in dayOpenList)
            {
                ShopItemInfo item = new ShopItemInfo();
                item._eventShopListInfo = list;
                // ToolTip 구입하기 버튼 세팅을 위해 추가
                shopInfo.Category_Idx = (int)Shop_Category.EventShopExtra;
                item._shopInfo = shopInfo;
                dataList.Add(item);
            }
        }

        _storeGrid.SetData(dataList);
    }

    void StoreItemClick(GameObject obj)
    {
        // The clicked grid cell must carry a StroreItemObject component that holds its
        // ShopItemInfo.
        UIDataModel.StroreItemObject itemObj = obj.GetComponent<UIDataModel.StroreItemObject>();
        ShopItemInfo item = itemObj.GetItemInfo();

        // Daily-charge rows hold charge BM data and other rows hold event-shop data, so this
        // branch must match how SetItemInfo built them.
        if (_eventIndex == (int)eventPopType.DailyCharge)
            DailyChargeBmItemclick(item);
        else
            ChargeBmItemclick(item);
    }

    void ChargeBmItemclick(ShopItemInfo shopItemInfo)
    {
        EventShopListInfo data = shopItemInfo._eventShopListInfo;

        int sellCount = data.sell_count;        // 데이터 상 판매 카운트
        int totalSellCount = (data.add_sell_vip_level > _vipMyLevel) ? sellCount : sellCount + data.add_sell_count;     // 내 브이아이피 레벨에 따른 판매 카운트

        // 판매 조건 안됨
        if (data.sell_vip_level > _vipMyLevel)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_bonus_payments_error3"));
            return ;
        }

        // 구매제한
        if (totalSellCount <= data.buy_count)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Shop_Sales_Complete"));
            return ;
        }

        // 구매하기 팝업 -> 특별하게 코스튬 한정해서!
        if (data.item_type_idx == (int)Shop_Category.CostumeBM)
        {
            // Costume items open the package preview popup, and confirming it goes straight to
            // BuyConfirm.
            UIManager._Instance.CreatePackageItemPopupShop(shopItemInfo, () => BuyConfirm(shopItemInfo));
        }
        else
        {
            ItemHeader inSm = ItemHeader.GetItemHeader(data.item_idx);

            // Other items use a generic confirm dialog that shows "name x count" with the price
            // currency and amount; only an OK result continues to BuyConfirm.
            BLUtils.CreateDialoguePopStoreItem(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("ui_item_buy"), DataString.GetUIString("ui_item_buy_message"), string.Format("{0}x{1}", inSm._Item_Name, data.item_count), data.sell_money_idx, data.sell_value, DataString.GetUIString("common_pop_button_ok_button"), DataString.GetUIString("common_pop_button_cancel_button"), (bool isOk) =>
            {
                if (isOk)
                    BuyConfirm(shopItemInfo);
            });
        }
    }

    void DailyChargeBmItemclick(ShopItemInfo shopItemInfo)
    {
        EventChargeBMList shopInfo = shopItemInfo._chargeEventShopInfo;
        EventChargeBMBuyInfo buyInfo = shopItemInfo._chargeEventBuyInfo;

        // Missing charge data counts as 0 for sale and a missing buy record as 0 bought, so a row
        // without charge data always reports sold out.
        int sellCount = shopInfo != null ? shopInfo.sell_count : 0;
        int buyCount = buyInfo != null ? buyInfo.buy_count : 0;

        if (sellCount <= buyCount)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Shop_Sales_Complete"));
            return;
        }

        // 인앱 체크 추가 구현!
        UIManager._Instance.CreatePackageItemPopupShop(shopItemInfo, () => 
        {
            // The SDK payment runs first with the product's store id. Its callback then calls
            // UpdatePayEventData with event_idx and charge_idx, and only that inner callback
            // redraws the UI.
            Singleton<SDKManager>._Instance.PayEvent((object o) =>
            {
                Singleton<SDKManager>._Instance.UpdatePayEventData((string done) =>
                {
                    Network.ServerControl._RealServer.ShowUIConnecting(false);
                    // Reports the cash spent to quest progress, using the product's
                    // Sell_Money_Cost.
                    QuestProcessMgr.Check_UseCash_Complete(shopInfo.Sell_Money_Cost);

                    UIManager._Instance.UpdateTopMenu();
                    UpdateNoti();
                    SetItemInfo();
                    // The VIP level-up check runs last, after the redraw, and receives Close as
                    // its callback.
                    SingletonMono<UIVipManager>.Instance.CheckLevelUp(this.gameObject, () => Close());
                }, shopInfo.event_idx, shopInfo.charge_idx);
            }, shopInfo.event_idx, shopInfo.Goods_Register_Id, (int)Shop_Category.None, _vipMyLevel);
        });
    }

    void BuyConfirm(ShopItemInfo shopItemInfo)
    {
        EventShopListInfo data = shopItemInfo._eventShopListInfo;
        // sell_money_idx is read as an item type to decide which balance pays.
        eItem_Type_Idx costType = (eItem_Type_Idx)data.sell_money_idx;

        // 재화 체크
        if (!CheckCost(costType, data.sell_value))
        {
            // A gold shortage shows a notice. Either gem type shows the gem-shortage popup, which
            // gets PopExit as its callback. Any other currency returns with no message.
            switch (costType)
            {
                case eItem_Type_Idx.Gold:
                    CreatePopNotice.NotEnoughGold();
                    break;

                case eItem_Type_Idx.Cash_Free:
                case eItem_Type_Idx.Cash_Real:
                    UIContentChecker.EnoughtGemLessGemCreatePop(data.sell_value, DataString.GetUIString("Jam_Lack_Popup"), PopExit);
                    break;
            }

            return;
        }

        // The server identifies the item by event index, day (open_times), slot_order and
        // item_idx. On success the top menu, badges and grid are redrawn.
        ServerControl._RealServer.EventShopBuy(_eventIndex, data.open_times, data.slot_order, data.item_idx, (string result) =>
        {
            UIManager._Instance.UpdateTopMenu();
            UpdateNoti();
            SetItemInfo();
        });
    }

    void UpdateNoti()
    {
        // The VIP level is re-read here so later stock and VIP checks use the current value.
        _vipMyLevel = QueryData._HeroInfo.GetVipLevel();

        // Daily-charge events refresh the charge badge and other events the shop badge. The tab
        // badge is then updated only when the event is shown as a tab.
        if (_eventIndex == (int)eventPopType.DailyCharge)
            SingletonMono<EventNoticeManager>.Instance.UpdateChargeNoti((eventPopType)_eventIndex);
        else
            SingletonMono<EventNoticeManager>.Instance.UpdateShopNoti((eventPopType)_eventIndex);

        if (SingletonMono<EventController>.Instance.IsTabType(_eventIndex))
            SingletonMono<EventController>.Instance._eventTapController.UpdateNoti(_eventIndex, SingletonMono<EventNoticeManager>.Instance.IsEventNoti((eventPopType)_eventIndex));
    }

    void SetDownLoadTexture(GameObject obj)
    {
        // Reuses the object's DownLoadTextureSave or adds one, then downloads the event
        // background, passing back_img_ver as a string version.
        DownLoadTextureSave component = obj.GetComponent<DownLoadTextureSave>();
        if (component == null) component = obj.AddComponent<DownLoadTextureSave>();
        component.AutoDownLoadAndAttachTex(GetEventData().back_img_url, GetEventData().back_img_ver.ToString(), obj);
    }

    bool CheckCost(eItem_Type_Idx costType, int value)
    {
        // Free and paid cash are both checked against the single gem balance; every other currency
        // is checked against gold.
        if (costType == eItem_Type_Idx.Cash_Free || costType == eItem_Type_Idx.Cash_Real)
        {
            return QueryData._HeroInfo._MemberInfo.gem >= value;
        }
        return QueryData._HeroInfo._MemberInfo.gold >= value;
    }

    EventBaseInfo GetEventData()
    {
        // Fetched on first use and kept. A null result is fetched again on the next call.
        if (_eventData == null)
            _eventData = SingletonMono<EventController>.Instance.GetData(_eventIndex);
        return _eventData;
    }

    EventShopInfo GetEventShopInfo()
    {
        if (_eventShopInfo == null)
            _eventShopInfo = QueryData._EventInfo.GetEventShopInfo((eventPopType)_eventIndex);
        return _eventShopInfo;
    }

    List<EventShopListInfo> GetEventShopListInfo(int selectNumber)
    {
        // Rows for the given 1-based day, while NonDayEvent holds the rows with open_times 0 that
        // belong to no day. For example, day 3 with no rows returns the open_times 0 rows instead.
        List<EventShopListInfo> DayEvent = QueryData._EventInfo.GetEventShopListInfo((eventPopType)_eventIndex).FindAll(o => o.open_times == selectNumber);
        List<EventShopListInfo> NonDayEvent = QueryData._EventInfo.GetEventShopListInfo((eventPopType)_eventIndex).FindAll(o => o.open_times == 0);

        // 쿠쿠리 리크레페 : DailyBuyPackage => GetList 날짜별 개시->null, 매일 데이터가 없으면 null
        return DayEvent != null && DayEvent.Count > 0 ? DayEvent : NonDayEvent;
    }

    EventShopData GetEventShopData()
    {
        // Player shop progress, kept like the other getters. It stays null, and is queried again
        // on every call, while the player has none.
        if (_eventShopData == null)
            _eventShopData = QueryData._EventInfo.GetEventShopData((eventPopType)_eventIndex);
        return _eventShopData;
    }

    EventChargeBMBuyInfo FindToEventChargeBMBuyInfo(EventChargeBMList itemList)
    {
        // Linear search of this event's buy records by charge_idx. The first match wins, and null
        // means the product has no buy record.
        List<EventChargeBMBuyInfo> list = QueryData._StoreInfo.GetEventChargeBMBuyInfo((eventPopType)_eventIndex);

        foreach (EventChargeBMBuyInfo info in list)
        {
            if (info.charge_idx == itemList.charge_idx)
            {
                return info;
            }
        }

        return null;
    }
}
