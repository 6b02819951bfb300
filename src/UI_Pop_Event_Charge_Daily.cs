/*
 * Shows a daily-charge event popup with two tracks: today's mission, with its progress and
 * rewards, and a running total across days that has its own reward. Setup stores the event index,
 * then ResetInfo hides every day marker, reward slot and claim button before SetInfo fills in
 * progress bars, labels, day markers, the background image, reward items and buttons. Most data
 * comes from getters that query EventController or QueryData on first use and keep the result in
 * private fields. A claim button sends an EventReward request, and its callback shows a reward
 * popup, refreshes notices and runs ResetInfo and SetInfo again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UIDataModel;
using Network;

public class UI_Pop_Event_Charge_Daily : UI_Pop_Event_Base
{
    [Space]

    public UILabel _titleMainTextLabel;
    public UILabel _explainMainTextLabel;
    public UILabel _explainDayTextLabel;
    public UILabel _explainTotalTextLabel;
    public UILabel _periodTextLabel;
    public UILabel _resetTextLabel;
    
    /// <summary>
    /// One entry per event day. _dayObj is indexed by state: 0 rewarded, 1 passed but not rewarded,
    /// 2 today's target not yet rewarded, 3 future day. Code here reads _dayObj[0] through [3], so
    /// each entry needs at least four objects, and the parent of _dayObj[0] is used as the day's
    /// container.
    /// </summary>
    [Serializable]
    public class DayInfo
    {
        public UILabel[] _dayLabel;
        public GameObject[] _dayObj;
    }
    public DayInfo[] _dayInfo;

    [Space]

    public GameObject _backgroundInfoObj;
    public UIItemObject[] _itemDayInfo;
    public UIItemObject _itemTotalInfo;
    public UIProgressBar _progressTotal;
    public UILabel _progressTotalLabel;
    public GameObject _progressTotalFull;
    public UIProgressBar _progressDay;
    public UILabel _progressDayLabel;
    public GameObject _progressDayFull;
    /// <summary>
    /// Both button arrays hold three state variants: 0 already claimed, 1 claimable, 2 not yet
    /// reached. SetDayButton and SetTotalButton turn on exactly one of them.
    /// </summary>
    public GameObject[] _getDayButton;
    public GameObject[] _getTotalButton;

    /// <summary>
    /// Also cast to EventSystem.eventPopType for every lookup, so the index and the pop type are
    /// the same number.
    /// </summary>
    private int _eventIndex;
    /// <summary>
    /// These caches stay null until their getter first runs and are not cleared here, so a redraw
    /// after a claim reuses the objects read at first use.
    /// </summary>
    private PacketModel.EventBaseInfo _eventData;
    private PacketModel.EventSimpleMissionInfo _currentInfo;
    private PacketModel.EventSimpleMissionInfo _totalInfo;
    private PacketModel.EventSimpleDailyMissionData _missionData;
    private PacketModel.EventSimpleMissionRewardInfo _totalReward;

    #region public 함수
    /// <summary>
    /// ResetInfo must run before SetInfo, because SetInfo only turns elements on where they apply
    /// and relies on the reset having hidden the rest.
    /// </summary>
    public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
    {
        base.Setup(eventIdx, parentSmall);

        _eventIndex = eventIdx;

        ResetInfo();
        SetInfo();
    }

    /// <summary>
    /// Both daily charge types open the Cash store category, and any other type keeps None. The
    /// event's battle mode and the open event popup, or null, are passed on to ShortCutManager.
    /// </summary>
    public void BtnShortcut()
    {
        eStoreCategory _eShopCat = eStoreCategory.None;

        switch((EventSystem.eventPopType)_eventIndex)
        {
            case EventSystem.eventPopType.Daily_Charge_One:
                _eShopCat = eStoreCategory.Cash;
                break;
            case EventSystem.eventPopType.Daily_Charge_Count:
                _eShopCat = eStoreCategory.Cash;
                break;
        }

        SingletonScene<ShortCutManager>.Instance.ShortCut((eBattleModeType)GetEventData(_eventIndex).battle_mode_type_idx, GetPopUpBase(), (int)_eShopCat);
    }

    /// <summary>
    /// Claims today's mission by its mission_order sent as a string. The callback does not inspect
    /// result; it shows today's rewards and redraws.
    /// </summary>
    public void BtnGetDay()
    {
        ServerControl._RealServer.EventReward((result) =>
        {
            OnClickGet(GetDayReward(), null);
        }, _eventIndex, GetDayInfo().mission_order.ToString());
    }

    /// <summary>
    /// Claims the total mission. The callback likewise ignores result and shows the single total
    /// reward.
    /// </summary>
    public void BtnGetTotal()
    {
        ServerControl._RealServer.EventReward((result) =>
        {
            OnClickGet(null, GetTotalReward());
        }, _eventIndex, GetTotalInfo().mission_order.ToString());
    }
    #endregion

    #region private 함수
    /// <summary>
    /// Hides each day container and its state objects, every day reward slot and every claim
    /// button, and clears both progress labels. The total reward item is not hidden.
    /// </summary>
    private void ResetInfo()
    {
        for (int i = 0; i < _dayInfo.Length; ++i)
        {
            BLUtils.SetGameObjectActive(_dayInfo[i]._dayObj[0].transform.parent.gameObject, false);

            for (int j = 0; j < _dayInfo[i]._dayObj.Length; ++j)
            {
                BLUtils.SetGameObjectActive(_dayInfo[i]._dayObj[j], false);
            }
        }

        for (int i = 0; i < _itemDayInfo.Length; ++i)
        {
            BLUtils.SetGameObjectActive(_itemDayInfo[i].gameObject, false);
        }

        for (int i = 0; i < _getDayButton.Length; ++i)
        {
            BLUtils.SetGameObjectActive(_getDayButton[i], false);
        }

        for (int i = 0; i < _getTotalButton.Length; ++i)
        {
            BLUtils.SetGameObjectActive(_getTotalButton[i], false);
        }

        BLUtils.SetLabelText(_progressTotalLabel, string.Empty);
        BLUtils.SetGameObjectActive(_progressTotalFull, false);
        BLUtils.SetLabelText(_progressDayLabel, string.Empty);
        BLUtils.SetGameObjectActive(_progressDayFull, false);
    }

    /// <summary>
    /// Each step only turns on what applies, so it depends on ResetInfo having run first.
    /// </summary>
    private void SetInfo()
    {
        SetTotalProgress();
        SetDayProgress();
        SetLabelInfo();
        SetDayInfo();
        SetDownLoadTexture(_backgroundInfoObj);
        SetDayRewardItem();        
        SetTotalRewardItem();
        SetDayButton();
        SetTotalButton();
    }

    /// <summary>
    /// Completed count from EventController against the total mission's clear_value_max,
    /// comma-formatted, e.g. "3/7".
    /// </summary>
    private void OnProgressTotalValueChange()
    {
        int _cur_count = SingletonMono<EventController>.Instance.GetCompleteEventCount((EventSystem.eventPopType)_eventIndex);
        int _max_count = GetTotalInfo().clear_value_max;

        BLUtils.SetLabelText(_progressTotalLabel, string.Format("{0}/{1}", BLUtils.SetCommaString(_cur_count), BLUtils.SetCommaString(_max_count)));
    }

    /// <summary>
    /// A missing mission record or day info becomes 0, giving "0/0".
    /// </summary>
    private void OnProgressDayValueChange()
    {
        int _cur_count = GetMissionData() != null ? GetMissionData().cur_value : 0;
        int _max_count = GetDayInfo() != null ? GetDayInfo().clear_value_max : 0;

        BLUtils.SetLabelText(_progressDayLabel, string.Format("{0}/{1}", BLUtils.SetCommaString(_cur_count), BLUtils.SetCommaString(_max_count)));
    }

    /// <summary>
    /// Multiplying by 1.0f forces float division, so 3 of 7 gives about 0.43 rather than 0. Float
    /// division by a zero max gives infinity or NaN and does not throw. The empty catch swallows
    /// other failures, and the label update runs after it, outside the try.
    /// </summary>
    private void SetTotalProgress()
    {
        try
        {
            int _cur_count = SingletonMono<EventController>.Instance.GetCompleteEventCount((EventSystem.eventPopType)_eventIndex);
            int _max_count = GetTotalInfo().clear_value_max;
            _progressTotal.value = _cur_count / (_max_count * 1.0f);

            if (_progressTotal.value >= 1.0f)
                BLUtils.SetGameObjectActive(_progressTotalFull, true);
            else
                BLUtils.SetGameObjectActive(_progressTotalFull, false);
        }
        catch
        {

        }

        OnProgressTotalValueChange();
    }

    /// <summary>
    /// A missing mission record or day info is treated as 0, so 0/0 is NaN, which is not &gt;= 1,
    /// and the full marker stays hidden. With cur_value 5 of clear_value_max 5 the value is 1 and
    /// the marker shows.
    /// </summary>
    private void SetDayProgress()
    {
        try
        {
            int _cur_count = GetMissionData() != null ? GetMissionData().cur_value : 0;
            int _max_count = GetDayInfo() != null ? GetDayInfo().clear_value_max : 0;
            _progressDay.value = _cur_count / (_max_count * 1.0f);

            if (_progressDay.value >= 1.0f)
                BLUtils.SetGameObjectActive(_progressDayFull, true);
            else
                BLUtils.SetGameObjectActive(_progressDayFull, false);
        }
        catch
        {

        }

        OnProgressDayValueChange();
    }

    /// <summary>
    /// Start and end times are Unix timestamps converted to local time. The period shows the start
    /// as a date and the end with hour and minute. The day description is empty when there is no
    /// mission today, while the total description reads GetTotalInfo without a null check.
    /// </summary>
    private void SetLabelInfo()
    {
        DateTime _start_date = BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData(_eventIndex).event_progress_start_time);
        DateTime _end_date = BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData(_eventIndex).event_progress_end_time);

        BLUtils.SetLabelText(_titleMainTextLabel, GetEventData(_eventIndex).title_text);
        BLUtils.SetLabelText(_explainMainTextLabel, GetEventData(_eventIndex).explain_text);
        BLUtils.SetLabelText(_explainDayTextLabel, GetDayInfo() != null ? QuestProcessMgr.StringParser.GetQuestMeno((eQuestClearType)GetDayInfo().clear_type_idx, GetDayInfo().clear_value, GetDayInfo().clear_value_max) : string.Empty);
        BLUtils.SetLabelText(_explainTotalTextLabel, QuestProcessMgr.StringParser.GetQuestMeno((eQuestClearType)GetTotalInfo().clear_type_idx, GetTotalInfo().clear_value, GetTotalInfo().clear_value_max));

        BLUtils.SetLabelText(_periodTextLabel, string.Format("{0} ~ {1}", BLUtils.DatYearMonDayToString(_start_date), BLUtils.DatYearMonDayHourMinToString(_end_date)));
    }

    /// <summary>
    /// cur_day is 1-based and becomes a 0-based index. With cur_day 3 the index is 2: days 0 and 1
    /// count as complete, day 2 is the target and later days are disabled. Rewarded days always
    /// show object 0; a future day that is rewarded would show both 0 and 3. With no list for
    /// today, every day stays hidden from ResetInfo.
    /// </summary>
    private void SetDayInfo()
    {
        PacketModel.EventSimpleDailyMissionList _data_list = QueryData._EventInfo.GetTodaySimpleDailyMissionList((EventSystem.eventPopType)_eventIndex);

        if (_data_list != null)
        {
            int _currnt_day = _data_list.cur_day - 1;
            List<PacketModel.EventSimpleMissionInfo> _day_info_list = QueryData._EventInfo.GetAllDaySimpleMissionInfo((EventSystem.eventPopType)_eventIndex);

            for (int i = 0; i < _day_info_list.Count; ++i)
            {
                // Days beyond the configured slots are skipped instead of indexing past _dayInfo.
                if (i >= _dayInfo.Length)
                    continue;

                BLUtils.SetGameObjectActive(_dayInfo[i]._dayObj[0].transform.parent.gameObject, true);

                for (int j = 0; j < _dayInfo[i]._dayLabel.Length; ++j)
                {
                    // Each label shows the 1-based day number through the "<>Value<>" placeholder
                    // in the UI string.
                    BLUtils.SetLabelText(_dayInfo[i]._dayLabel[j], DataString.GetUIString("Daily_Contect_day", new string[] { "<>Value<>", BLUtils.SetCommaString(i + 1) }));
                }

                bool _isComplete = i < _currnt_day;
                bool _isTarget = i == _currnt_day;
                bool _isDisableDay = i > _currnt_day;
                bool _isReWard = SingletonMono<EventController>.Instance.IsRewarded((EventSystem.eventPopType)_eventIndex, _day_info_list[i].mission_order);
                bool _isNotReWard = !SingletonMono<EventController>.Instance.IsRewarded((EventSystem.eventPopType)_eventIndex, _day_info_list[i].mission_order);

                BLUtils.SetGameObjectActive(_dayInfo[i]._dayObj[0], _isReWard);
                BLUtils.SetGameObjectActive(_dayInfo[i]._dayObj[1], _isComplete && _isNotReWard);
                BLUtils.SetGameObjectActive(_dayInfo[i]._dayObj[2], _isTarget && !_isReWard);
                BLUtils.SetGameObjectActive(_dayInfo[i]._dayObj[3], _isDisableDay);
            }
        }
    }

    /// <summary>
    /// Reuses an existing DownLoadTextureSave or adds one, then passes the event's image URL and
    /// its version as a string.
    /// </summary>
    private void SetDownLoadTexture(GameObject obj)
    {
        DownLoadTextureSave _texture = obj.GetComponent<DownLoadTextureSave>();

        if (_texture == null)
            _texture = obj.AddComponent<DownLoadTextureSave>();

        _texture.AutoDownLoadAndAttachTex(GetEventData(_eventIndex).back_img_url, GetEventData(_eventIndex).back_img_ver.ToString(), obj, null, false);
    }

    /// <summary>
    /// Fills min(reward count, slot count) slots: 3 rewards and 4 slots show the first 3 and leave
    /// the 4th hidden. GetDayReward is rebuilt on each call, so this runs the filter several times.
    /// </summary>
    private void SetDayRewardItem()
    {
        int _length = GetDayReward().Count <= _itemDayInfo.Length ? GetDayReward().Count : _itemDayInfo.Length;

        for (int i = 0; i < _length; ++i)
        {
            _itemDayInfo[i].SetCommonStyle(GetDayReward()[i].reward_item_idx, GetDayReward()[i].reward_item_cnt);
            _itemDayInfo[i].SetUseToolTip();

            BLUtils.SetGameObjectActive(_itemDayInfo[i].gameObject, true);
        }
    }

    /// <summary>
    /// This slot is never hidden by ResetInfo, so it only gets its item and tooltip updated.
    /// </summary>
    private void SetTotalRewardItem()
    {
        _itemTotalInfo.SetCommonStyle(GetTotalReward().reward_item_idx, GetTotalReward().reward_item_cnt);
        _itemTotalInfo.SetUseToolTip();
    }

    /// <summary>
    /// Claimable when cur_value &gt;= clear_value_max and not yet rewarded. Without mission data or
    /// day info, the "not reached" variant shows.
    /// </summary>
    private void SetDayButton()
    {
        bool _isReWard = GetDayInfo() != null && SingletonMono<EventController>.Instance.IsRewarded((EventSystem.eventPopType)_eventIndex, GetDayInfo().mission_order);
        bool _isGetReward = GetMissionData() != null && GetDayInfo() != null ? GetMissionData().cur_value >= GetDayInfo().clear_value_max : false;
        bool _isNotGetReward = GetMissionData() != null && GetDayInfo() != null ? GetMissionData().cur_value < GetDayInfo().clear_value_max : true;

        BLUtils.SetGameObjectActive(_getDayButton[0], _isReWard);
        BLUtils.SetGameObjectActive(_getDayButton[1], _isGetReward && !_isReWard);
        BLUtils.SetGameObjectActive(_getDayButton[2], _isNotGetReward && !_isReWard);
    }

    /// <summary>
    /// The same three-way choice as SetDayButton, but progress is EventController's completed count
    /// against the total mission's clear_value_max.
    /// </summary>
    private void SetTotalButton()
    {
        bool _isReWard = SingletonMono<EventController>.Instance.IsRewarded((EventSystem.eventPopType)_eventIndex, GetTotalInfo().mission_order);
        bool _isGetReward = SingletonMono<EventController>.Instance.GetCompleteEventCount((EventSystem.eventPopType)_eventIndex) >= GetTotalInfo().clear_value_max;
        bool _isNotGetReward = SingletonMono<EventController>.Instance.GetCompleteEventCount((EventSystem.eventPopType)_eventIndex) < GetTotalInfo().clear_value_max;

        BLUtils.SetGameObjectActive(_getTotalButton[0], _isReWard);
        BLUtils.SetGameObjectActive(_getTotalButton[1], _isGetReward && !_isReWard);
        BLUtils.SetGameObjectActive(_getTotalButton[2], _isNotGetReward && !_isReWard);
    }

    /// <summary>
    /// Callers pass exactly one non-null argument, and a null dayReward means a total claim. The
    /// reward popup is built from the parallel item-index and count arrays.
    /// </summary>
    private void OnClickGet(List<PacketModel.EventSimpleMissionRewardInfo> dayReward, PacketModel.EventSimpleMissionRewardInfo totalReward)
    {
        UIPopRewardGet _obj = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations);
        List<int> _idx_list = new List<int>();
        List<int> _cnt_list = new List<int>();
        List<PacketModel.EventSimpleMissionRewardInfo> _list = new List<PacketModel.EventSimpleMissionRewardInfo>();

        _obj._RewardModel.SetRewardComment(DataString.GetUIString("Event_Reward_Take"), string.Empty, string.Empty);
        _obj._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));

        if (dayReward == null)
        {
            _list.Add(totalReward);
        }
        else
        {
            // Uses the caller's list directly. A day claim also calls
            // CheckEventSimpleDailyMissionUpdate with the total mission's order and 1 before the
            // redraw.
            _list = dayReward;
            SingletonMono<EventController>.Instance.CheckEventSimpleDailyMissionUpdate(_eventIndex, GetTotalInfo().mission_order, 1);
        }
        
        for (int i = 0; i < _list.Count; ++i)
        {
            _idx_list.Add(_list[i].reward_item_idx);
            _cnt_list.Add(_list[i].reward_item_cnt);
        }

        _obj._RewardModel.SetItem(_idx_list.ToArray(), _cnt_list.ToArray());

        // Notices are updated first, then the popup is rebuilt, then the top menu is refreshed.
        UpdateNoti();
        ResetInfo();
        SetInfo();

        UIManager._Instance.UpdateTopMenu();
    }

    /// <summary>
    /// Always refreshes the daily notice. The tab badge is updated only when EventController
    /// reports this event as a tab type.
    /// </summary>
    private void UpdateNoti()
    {
        SingletonMono<EventNoticeManager>.Instance.UpdateDailySimpleNoti((EventSystem.eventPopType)_eventIndex);

        if(SingletonMono<EventController>.Instance.IsTabType(_eventIndex))
            SingletonMono<EventController>.Instance._eventTapController.UpdateNoti(_eventIndex, SingletonMono<EventNoticeManager>.Instance.IsEventNoti((EventSystem.eventPopType)_eventIndex));
    }
    #endregion

    #region function
    
    /// <summary>
    /// eventIdx is only used on the first call; later calls return the cached data whatever is
    /// passed.
    /// </summary>
    private PacketModel.EventBaseInfo GetEventData(int eventIdx)
    {
        if(_eventData == null)
        {
            _eventData = SingletonMono<EventController>.Instance.GetData(eventIdx);
        }

        return _eventData;
    }

    /// <summary>
    /// Null when there is no mission today; because the cache test is a null check, a null result
    /// is queried again on each call.
    /// </summary>
    private PacketModel.EventSimpleMissionInfo GetDayInfo()
    {
        if(_currentInfo == null)
        {
            _currentInfo = QueryData._EventInfo.GetTodaySimpleDailyMissionInfo((EventSystem.eventPopType)_eventIndex);
        }

        return _currentInfo;
    }

    private PacketModel.EventSimpleMissionInfo GetTotalInfo()
    {
        if(_totalInfo == null)
        {
            _totalInfo = QueryData._EventInfo.GetTotalSimpleMissionInfo((EventSystem.eventPopType)_eventIndex);
        }

        return _totalInfo;
    }

    /// <summary>
    /// Like GetDayInfo, a null result is not cached and is queried again on each call.
    /// </summary>
    private PacketModel.EventSimpleDailyMissionData GetMissionData()
    {
        if(_missionData == null)
        {
            _missionData = QueryData._EventInfo.GetTodaySimpleDailyMissionData((EventSystem.eventPopType)_eventIndex);
        }

        return _missionData;
    }

    /// <summary>
    /// Not cached. It filters the full reward table by today's reward_idx and keeps table order,
    /// e.g. two rows with reward_idx 5 give two items. It returns an empty list when there is no
    /// mission today.
    /// </summary>
    private List<PacketModel.EventSimpleMissionRewardInfo> GetDayReward()
    {
        if (GetDayInfo() == null)
            return new List<PacketModel.EventSimpleMissionRewardInfo>();

        int rewardIdx = GetDayInfo().reward_idx;
        List<PacketModel.EventSimpleMissionRewardInfo> list = QueryData._EventInfo._EventSimpleMissionRewardInfo;
        List<PacketModel.EventSimpleMissionRewardInfo> result = new List<PacketModel.EventSimpleMissionRewardInfo>();

        foreach (var item in list)
        {
            if(item.reward_idx == rewardIdx)
            {
                result.Add(item);
            }
        }

        return result;
    }

    /// <summary>
    /// Takes the last row of the whole reward table, whatever its reward_idx. An empty table throws
    /// ArgumentOutOfRangeException here.
    /// </summary>
    private PacketModel.EventSimpleMissionRewardInfo GetTotalReward()
    {
        if(_totalReward == null)
        {
            List<PacketModel.EventSimpleMissionRewardInfo> rewardInfo = QueryData._EventInfo._EventSimpleMissionRewardInfo;
            _totalReward = rewardInfo[rewardInfo.Count - 1];
        }

        return _totalReward;
    }

    /// <summary>
    /// Prefers the full UI_Pop_Event over UI_Pop_EventSmall and returns null when neither is in the
    /// scene.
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
