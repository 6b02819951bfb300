/*
 * Shows a monthly-charge or double-charge event popup: title, description, period, a
 * remaining-days notice, a refund notice and a downloaded background image. Setup stores the event
 * index and fills the labels and texture once, with no refresh path. Event data and monthly
 * purchase info are read on first use and cached, and the shortcut button opens the store category
 * that matches the event type.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class UI_Pop_Event_Charge_Month : UI_Pop_Event_Base
{
    [Space]

    public UILabel _titleTextLabel;
    public UILabel _explainTextLabel;
    public UILabel _remainDayTextLabel;
    public UILabel _refundTextLabel;
    public UILabel _periodTextLabel;

    [Space]

    public GameObject _backgroundInfoObj;

    private int _eventIndex;
    private bool _isChargeDataCheck;
    private PacketModel.EventBaseInfo _eventData;
    private PacketModel.EventChargeBMBuyInfo _chargeData;

    #region public 함수
    /// <summary>
    /// The base setup runs first; the index must be stored before SetLabelInfo and the texture
    /// step, since both read event data through it.
    /// </summary>
    public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
    {
        base.Setup(eventIdx, parentSmall);

        _eventIndex = eventIdx;

        SetLabelInfo();
        SetDownLoadTexture(_backgroundInfoObj);
    }

    /// <summary>
    /// Month_Charge opens CashEvent and Charge_Double_Event opens Cash; any other type passes None.
    /// </summary>
    public void BtnShortcut()
    {
        eStoreCategory _eShopCat = eStoreCategory.None;

        switch((EventSystem.eventPopType)_eventIndex)
        {
            case EventSystem.eventPopType.Month_Charge:
                _eShopCat = eStoreCategory.CashEvent;
                break;
            case EventSystem.eventPopType.Charge_Double_Event:
                _eShopCat = eStoreCategory.Cash;
                break;
        }

        SingletonScene<ShortCutManager>.Instance.ShortCut((eBattleModeType)GetEventData().battle_mode_type_idx, GetPopUpBase(), (int)_eShopCat);
    }
    #endregion

    #region private 함수
    /// <summary>
    /// For Month_Charge, the remaining-days text uses purchase info when there is some and
    /// otherwise shows the can-buy string. Any type other than the two handled cases leaves both
    /// notices as empty strings.
    /// </summary>
    private void SetLabelInfo()
    {
        DateTime _start_date = BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData().event_progress_start_time);
        DateTime _end_date = BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData().event_progress_end_time);
        string _remainDayText = string.Empty;
        string _refundText = string.Empty;

        switch((EventSystem.eventPopType)_eventIndex)
        {
            case EventSystem.eventPopType.Month_Charge:
                _remainDayText = GetChargeData() != null ? DataString.GetUIString("Month_Charge_BM_repeat", new string[] { "<>value<>", BLUtils.SetCommaString(GetChargeData().remain_days)}) : 
                                                            DataString.GetUIString("Daily_connect_reward_can_buy");
                _refundText = DataString.GetUIString("Package_Charge_BM_Refund");
                break;
            case EventSystem.eventPopType.Charge_Double_Event:
                _remainDayText = DataString.GetUIString("Double_Event_Notice01");
                _refundText = DataString.GetUIString("Double_Event_Notice02");
                break;
        }
        
        BLUtils.SetLabelText(_titleTextLabel, GetEventData().title_text);
        BLUtils.SetLabelText(_explainTextLabel, GetEventData().explain_text);
        BLUtils.SetLabelText(_remainDayTextLabel, _remainDayText);
        BLUtils.SetLabelText(_refundTextLabel,_refundText);
        BLUtils.SetLabelText(_periodTextLabel, string.Format("{0} ~ {1}", BLUtils.DatYearMonDayToString(_start_date), BLUtils.DatYearMonDayHourMinToString(_end_date)));
    }

    private void SetDownLoadTexture(GameObject obj)
    {
        DownLoadTextureSave _texture = obj.GetComponent<DownLoadTextureSave>();

        if (_texture == null)
            _texture = obj.AddComponent<DownLoadTextureSave>();

        _texture.AutoDownLoadAndAttachTex(GetEventData().back_img_url, GetEventData().back_img_ver.ToString(), obj, null, false);
    }
    #endregion

    #region function
    private PacketModel.EventBaseInfo GetEventData()
    {
        if(_eventData == null)
        {
            _eventData = SingletonMono<EventController>.Instance.GetData(_eventIndex);
        }

        return _eventData;
    }

    /// <summary>
    /// A bool flag marks that the lookup has run, because null is a valid cached result. It always
    /// queries Month_Charge, whatever _eventIndex is. Purchase info counts only when there are at
    /// least as many purchase records as products; then the last record with event_idx 10 is used.
    /// For example, 2 products with 1 purchase gives null.
    /// </summary>
    private PacketModel.EventChargeBMBuyInfo GetChargeData()
    {
        if(!_isChargeDataCheck)
        {
            List<PacketModel.EventChargeBMList> _bmDataAll = QueryData._StoreInfo.GetEventChargeBMList(EventSystem.eventPopType.Month_Charge);
            List<PacketModel.EventChargeBMBuyInfo> _bmDataBuying = QueryData._StoreInfo.GetEventChargeBMBuyInfo(EventSystem.eventPopType.Month_Charge);

            if (_bmDataBuying == null || _bmDataAll.Count > _bmDataBuying.Count)
                _chargeData = null;
            else
                _chargeData = _bmDataBuying.FindLast(o => o.event_idx == 10);

            _isChargeDataCheck = true;
        }

        return _chargeData;
    }

    /// <summary>
    /// Same lookup as the daily popup: the full popup first, then the small one, otherwise null.
    /// </summary>
    private GameObject GetPopUpBase()
    {
        if (FindObjectOfType<UI_Pop_Event>() != null)
            return FindObjectOfType<UI_Pop_Event>().gameObject;
        else if (FindObjectOfType<UI_Pop_EventSmall>() != null)
            return FindObjectOfType<UI_Pop_EventSmall>().gameObject;

        return null;
    }
    #endregion
}
