/*
 * Shows the bonus rewards of one double event: a time range label, the event text and a grid with
 * one entry per battle mode. Setup stores the event index before the labels and grid are built,
 * since both look the event up by it. The grid groups every double-contents row of this event by
 * battle mode. It collects each row's reward increase type and value into that mode's entry and
 * hands each entry the parent popup's close action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using PacketModel;
using DataTable;
using DataForm;
using QueryForm;
using UIDataModel;

/// <summary>
/// Grid data for one battle mode: the event, the mode, its list of increase types and the action
/// that closes the parent popup.
/// </summary>
public class UIEventBonusData
{
    public int _eventIdx = default;
    public eBattleModeType _battleModeType = default;
    public List<eventDoubleIncType> _lstEventDoubleIncType = null;
    public System.Action _OnClose = null;
}
public class UI_Pop_Event_Bouns : UI_Pop_Event_Base
{
    public UIBaseGrid _baseGrid;
    public UILabel    _labelTime;
    public UILabel    _labelTitle;
    private int       _eventIdx;

    public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
    {
        base.Setup(eventIdx, parentSmall);
        _eventIdx = eventIdx;
        SetLabel();
        UpdateGrid();
    }

    public override void RefreshUI()
    {
        
    }

    public void UpdateGrid()
    {
        // For example, rows (mode A, exp), (mode A, gold) and (mode B, exp) give two entries: mode
        // A with two increase types and mode B with one.
        ArrayList eventBounsItemData = new ArrayList();
        List<EventDoubleContentsInfo> dblContInfo = QueryData._EventInfo._EventDoubleContentsInfo;
        if(dblContInfo != null)
        {
            foreach(var dblCont in dblContInfo)
            {
                if (dblCont.event_idx != _eventIdx)
                    continue;
                eBattleModeType ebmt = (eBattleModeType)dblCont.battle_mode_type_idx;
                UIEventBonusData bdata = IsExistIncType(eventBounsItemData, (eBattleModeType)dblCont.battle_mode_type_idx);
                eventDoubleIncType type = default(eventDoubleIncType);
                type._reward_Inc_Type = (EventSystem.Reward_Inc_Type)dblCont.reward_inc_type;
                type._val_Type_Idx = (eMathType)dblCont.val_type_idx;
                type._val_Type_Value = dblCont.val_type_value;
                if (bdata == null)
                {
                    bdata = new UIEventBonusData();
                    bdata._eventIdx = dblCont.event_idx;
                    bdata._battleModeType = ebmt;
                    bdata._lstEventDoubleIncType = new List<eventDoubleIncType>();
                    bdata._lstEventDoubleIncType.Add(type);
                    eventBounsItemData.Add(bdata);
                }
                else
                {
                    bdata._lstEventDoubleIncType.Add(type);
                }
                // Needs _parentEventSmall, which base.Setup sets, to be in place before this runs.
                bdata._OnClose = this._parentEventSmall.OnClickClose;
            }
        }
        _baseGrid.SetData(eventBounsItemData);
    }

    private UIEventBonusData IsExistIncType(ArrayList dataList, eBattleModeType ebattleType)
    {
        // Linear search by battle mode that returns null when no entry for that mode exists yet.
        if (dataList.Count == 0)
            return null; 
        foreach (UIEventBonusData item in dataList)
        {
            if (item._battleModeType == ebattleType)
                return item;
        }
        return null;
    }

    public void SetLabel()
    {
        PacketModel.EventBaseInfo data = SingletonMono<EventController>.Instance.GetData(_eventIdx);
        // Start and end come from the event's progress timestamps, converted to local time.
        DateTime eventStartTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(data.event_progress_start_time);
        DateTime eventEndTime   = BLUtils.UnixTimeStampToLocalDateTimeForDB(data.event_progress_end_time);
        // "HH" is a 24-hour clock, so 14:30 shows as 14.
        string fromTime = eventStartTime.ToString("HH");
        // Minutes are two digits, so a start of 09:05 gives 09 and 05.
        string fromMinute = eventStartTime.ToString("mm");
        string toTime = eventEndTime.ToString("HH");
        string toMinute = eventEndTime.ToString("mm");
        _labelTime.text = DataString.GetUIString("Double_Events_Dec_Time", "<>Value1<>", fromTime,
                                                    "<>Value2<>", fromMinute,
                                                    "<>Value3<>", toTime,
                                                    "<>Value4<>", toMinute);

        _labelTitle.text = data.explain_text;
    }
}
