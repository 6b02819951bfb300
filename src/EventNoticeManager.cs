/*
 * Keeps one cached "has something to claim" flag per event pop-up type and recomputes each flag
 * from the player's event, store and hero data. UpdateEventNoti sends a type to its own checker,
 * and IsEventNoti reads the cached flag back. Callers must update a type before reading it,
 * because most flags keep their last value until the next update. Several checkers return early
 * and leave the flag unchanged. Some first ask the server for missing mission or lucky-gem tables
 * and finish the check in the callback, so their flag changes later, not when the update call
 * returns.
 */
using UnityEngine;
using DataTable;
using DataForm;
using System;
using System.Collections.Generic;
using PacketModel;
using EventSystem;

/// <summary>
/// Singleton MonoBehaviour. Event metadata comes from the EventController singleton through
/// GetEventData, and player event progress comes from QueryData._EventInfo through GetEventInfo.
/// </summary>
public class EventNoticeManager : SingletonMono<EventNoticeManager>
{
    /// <summary>
    /// Cached flags, one per event type or per group of types. Each is written only by its
    /// Update/Check method and read by IsEventNoti. All start false.
    /// </summary>
    bool _isMonthConnectNoti;
    bool _isConnectTimeNoti;
    bool _isTeamLevelNoti;
    bool _isTeamLevelPackageNoti;
    bool _isGiveFreeEnergyNoti;
    bool _isCumulLoginNoti;
    bool _isAttackPowerNoti;
    bool _isChargePackageNoti;
    bool _isChargeMonthNoti;
    bool _isChargeDailyNoti;
    bool _isDailyOneNoti;
    bool _isDailyCountNoti;
    bool _isMissionChargeNoti;
    bool _isMissionUseNoti;
    bool _isMissionBuyNoti;
    bool _isMissionFinishNoti;
    bool _isChargeRenewalNoti;
    bool _isGemChargeFirstNoti;
    bool _isChargeDoubleNoti;
    bool _isLuckyGemNoti;
    bool _isSpendRankNoti;
    bool _isShopSeasonNoti;
    bool _isShopDailyNoti;
    bool _isShopWeeklyNoti;
    /// <summary>
    /// Set after the first level-based mission sync for the team-level events. Until then,
    /// UpdateSimpleNoti(type, bool) pushes the hero level to the server before it checks.
    /// </summary>
    bool _isCheckData;

    #region public
    /// <summary>
    /// Types with no case here, such as Daily_Attendance, are ignored, so IsEventNoti keeps
    /// returning their previous value (false unless set elsewhere).
    /// </summary>
    public void UpdateEventNoti(eventPopType popType)
    {
        switch (popType)
        {
            case eventPopType.Festival_Event:
                {
                    UpdateFestivalNoti();
                    break;
                }
            case eventPopType.Month_Connect_Event:
                {
                    UpdateMonthConnectNoti();
                    break;
                }
            case eventPopType.Connect_Time:
                {
                    UpdateConnectTimeNoti();
                    break;
                }
            case eventPopType.Give_Free_Energy:
                {
                    UpdateGiveFreeEnergyNoti();
                    break;
                }
            case eventPopType.CumulLogin_Event:
                {
                    UpdateCumulLoginNoti();
                    break;
                }
            case eventPopType.Attack_Power_Event:
                {
                    UpdateAttackPowerNoti();
                    break;
                }
            // The three charge types share one checker, which picks the flag to write from
            // popType.
            case eventPopType.Package_Charge:
            case eventPopType.Month_Charge:
            case eventPopType.Package_Daily_Charge:
                {
                    UpdateChargeNoti(popType);
                    break;
                }
            case eventPopType.Daily_Charge_One:
            case eventPopType.Daily_Charge_Count:
                {
                    UpdateDailySimpleNoti(popType);
                    break;
                }
            case eventPopType.Gem_Charge_Count:
            case eventPopType.Gem_Use_Count:
            case eventPopType.Contents_Buy:
            case eventPopType.Contents_Finish:
            case eventPopType.Gem_Charge_Count_Renewal:
                {
                    UpdateSimpleNoti(popType);
                    break;
                }
            // Team-level types take the overload that first syncs the hero level into the mission
            // progress, once per session.
            case eventPopType.Team_Level_Event:
            case eventPopType.Team_Level_Package:
                {
                    UpdateSimpleNoti(popType, true);
                    break;
                }
            case eventPopType.Gem_Charge_Count_First:
                {
                    UpdateGemChargeFirstNoti(popType);
                    break;
                }
            case eventPopType.Charge_Double_Event:
                {
                    UpdateChargeDoubleNoti(popType);
                    break;
                }
            case eventPopType.Lucky_Gem:
                {
                    UpdateLuckyGemNoti();
                    break;
                }
            case eventPopType.Spend_Rank:
                {
                    UpdateSpendRankNoti();
                    break;
                }
            case eventPopType.Shop_Season:
            case eventPopType.Shop_Daily:
            case eventPopType.Shop_Weekly:
                {
                    UpdateShopNoti(popType);
                    break;
                }
        }
    }

    /// <summary>
    /// Walks every type from Daily_Attendance up to, but not including, Event_Max, and refreshes
    /// only the types that EventController holds data for.
    /// </summary>
    public void AllUpdateEventNoti()
    {
        for (int i = (int)eventPopType.Daily_Attendance; i < (int)eventPopType.Event_Max; i++)
        {
            if (GetEventData().GetData(i) != null)
            {
                UpdateEventNoti((eventPopType)i);
            }
        }

        if (GetEventData()._eventTapController != null)
        {
            //선택된 이벤트 탭 노티도 업데이트
            GetEventData()._eventTapController.AllUpdateNoti();
        }
    }

    /// <summary>
    /// Returns cached state only, except for Festival_Event, which is evaluated live from the
    /// festival table each call. Unknown types return false.
    /// </summary>
    public bool IsEventNoti(eventPopType eventType)
    {
        switch (eventType)
        {
            case eventPopType.Festival_Event:
                {
                    return IsFestivalNoti() || IsFestivalFinalNoti();
                }
            case eventPopType.Month_Connect_Event:
                {
                    return _isMonthConnectNoti;
                }
            case eventPopType.Connect_Time:
                {
                    return _isConnectTimeNoti;
                }
            case eventPopType.Team_Level_Event:
                {
                    return _isTeamLevelNoti;
                }
            case eventPopType.Team_Level_Package:
                {
                    return _isTeamLevelPackageNoti;
                }
            case eventPopType.Give_Free_Energy:
                {
                    return _isGiveFreeEnergyNoti;
                }
            case eventPopType.CumulLogin_Event:
                {
                    return _isCumulLoginNoti;
                }
            case eventPopType.Attack_Power_Event:
                {
                    return _isAttackPowerNoti;
                }
            case eventPopType.Package_Charge:
                {
                    return _isChargePackageNoti;
                }
            case eventPopType.Month_Charge:
                {
                    return _isChargeMonthNoti;
                }
            case eventPopType.Package_Daily_Charge:
                {
                    return _isChargeDailyNoti;
                }
            case eventPopType.Daily_Charge_One:
                {
                    return _isDailyOneNoti;
                }
            case eventPopType.Daily_Charge_Count:
                {
                    return _isDailyCountNoti;
                }
            case eventPopType.Gem_Charge_Count:
                {
                    return _isMissionChargeNoti;
                }
            case eventPopType.Charge_Double_Event:
                {
                    return _isChargeDoubleNoti;
                }
            case eventPopType.Gem_Use_Count:
                {
                    return _isMissionUseNoti;
                }
            case eventPopType.Contents_Buy:
                {
                    return _isMissionBuyNoti;
                }
            case eventPopType.Contents_Finish:
                {
                    return _isMissionFinishNoti;
                }
            case eventPopType.Gem_Charge_Count_Renewal:
                {
                    return _isChargeRenewalNoti;
                }
            case eventPopType.Lucky_Gem:
                {
                    return _isLuckyGemNoti;
                }
            case eventPopType.Spend_Rank:
                {
                    return _isSpendRankNoti;
                }
            case eventPopType.Shop_Season:
                {
                    return _isShopSeasonNoti;
                }
            case eventPopType.Shop_Daily:
                {
                    return _isShopDailyNoti;
                }
            case eventPopType.Shop_Weekly:
                {
                    return _isShopWeeklyNoti;
                }
            case eventPopType.Gem_Charge_Count_First:
                {
                    return _isGemChargeFirstNoti;
                }
        }

        return false;
    }

    // 이벤트 탭(Shop) 노티 확인
    public bool IsTabEventNoti()
    {
        // Stops at the first tab event that is in use and has a notice. Types after it are neither
        // refreshed nor checked on that call.
        EventController eventController = SingletonMono<EventController>.Instance;
        for (int i = (int)eventPopType.Daily_Attendance; i < (int)eventPopType.Event_Max; i++)
        {
            bool isShowTab = eventController.IsTabType(i) && eventController.IsUseEvent(i);
            if (isShowTab)
            {
                UpdateEventNoti((eventPopType)i);
                if (IsEventNoti((eventPopType)i) == true)
                {
                    return true;
                }
            }
        }

        return false;
    }
    #endregion

    #region 축제 노티
    public void UpdateFestivalNoti()
    {
        // Copies each server-side festival progress entry onto every table row that has the same
        // clear type and clear value. It writes cur_value and the sort level onto the shared table
        // rows, and the IsFestivalNoti overloads read those rows through isNoti.
        GetEventInfo()._EventFestivalData.ForEach(obj =>
        {
            DataTable.Festival_Event_Table tableData = GameData.GetTable<DataTable.Festival_Event_Table>();
            List<DataForm.Festival_Event_Table> currentFestivalTableData = tableData.GetDataList((eQuestClearType)obj.clear_type, obj.clear_value);
            currentFestivalTableData.ForEach(festival =>
            {
                // The sort level is computed before cur_value is assigned on the next line, so it
                // is based on the row as it was before this update.
                eQuestSort type = SingletonMono<EventController>.Instance.GetSortLevel(festival, this.GetEventData().IsRewarded(eventPopType.Festival_Event, festival.Festival_Event_Idx));
                festival.cur_value = obj.cur_value;
                festival._sort = type;
            });
        });
    }
    //전체 보상 빼고 보상 있는지
    public bool IsFestivalNoti()
    {
        // Scans every festival row. It is true if any row reports a notice, and it ignores the
        // all-clear reward, which IsFestivalFinalNoti covers.
        var tableData = GameData.GetTable<DataTable.Festival_Event_Table>().GetData();
        foreach (var festivalInfo in tableData)
        {
            if (festivalInfo.Value.isNoti())
            {
                return true;
            }
        }
        return false;
    }

    public bool IsFestivalNoti(int dayNum)
    {
        var tableData = GameData.GetTable<DataTable.Festival_Event_Table>().GetData();
        foreach (var festivalInfo in tableData)
        {
            // Narrows the scan to rows whose Quest_Day_Category equals dayNum.
            if (dayNum == festivalInfo.Value.Quest_Day_Category && festivalInfo.Value.isNoti() == true)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsFestivalNoti(int dayNum, int tabNum)
    {
        var tableData = GameData.GetTable<DataTable.Festival_Event_Table>().GetData();
        foreach (var festivalInfo in tableData)
        {
            // Narrows further to one tab within the day, by matching both Quest_Day_Category and
            // Quest_Tab_Catagory.
            if (dayNum == festivalInfo.Value.Quest_Day_Category && tabNum == festivalInfo.Value.Quest_Tab_Catagory && festivalInfo.Value.isNoti() == true)
            {
                return true;
            }
        }
        return false;
    }
    //축제 이벤트 전체 보상
    public bool IsFestivalFinalNoti()
    {
        DataTable.Festival_Event_Table table = GameData.GetTable<DataTable.Festival_Event_Table>();
        int sumCount = table.GetCount();
        int currCount = GetEventData().GetCompleteEventCount(eventPopType.Festival_Event);
        // A notice is shown only when the number of completed festival events equals the table's
        // row count and the all-clear reward has not been claimed yet. For example, 20 rows with
        // 20 completed and the reward unclaimed gives true, while 19 completed gives false.
        return (sumCount == currCount && !table.IsAllClearReward());
    }
    #endregion

    #region 월 접속 보상 노티
    public void UpdateMonthConnectNoti()
    {
        // Delegates entirely to the attendance data: the flag is whatever IsGetAttendanceReward
        // reports.
        _isMonthConnectNoti = QueryData._Attendance.IsGetAttendanceReward();
    }
    #endregion

    #region 접속 시간 보상 노티
    public void UpdateConnectTimeNoti()
    {
        DataTable.Connect_Time_Reward connectTimetableData = GameData.GetTable<DataTable.Connect_Time_Reward>();
        Dictionary<int, List<DataForm.Connect_Time_Reward>> table = connectTimetableData.GetAllData();
        if (table != null)
        {
            // Each dictionary value is one reward tier. Only its first entry's Connect_Time is
            // used, both as the threshold and as the key matched against check_idx in the
            // claimed-reward list.
            foreach (List<DataForm.Connect_Time_Reward> data in table.Values)
            {
                // Reached when the table's current connect time is at least the tier's threshold.
                bool isReward = data[0].Connect_Time <= connectTimetableData.GetConnectTime();
                bool isGet = isReward;
                for (int i = 0; i < GetEventInfo()._EventRewardList.Count; i++)
                {
                    bool isSameEvent = GetEventInfo()._EventRewardList[i].event_idx == (int)eventPopType.Connect_Time;
                    if (isSameEvent && GetEventInfo()._EventRewardList[i].check_idx == data[0].Connect_Time)
                    {
                        // A matching reward entry with is_reward set flips isGet to false, so that
                        // tier counts as already claimed. A matching entry that is not set leaves
                        // isGet equal to isReward.
                        if (Convert.ToBoolean(GetEventInfo()._EventRewardList[i].is_reward)
                            == true)
                        {
                            isGet = !Convert.ToBoolean(GetEventInfo()._EventRewardList[i].is_reward);
                            break;
                        }
                    }
                }
                // The first reached, unclaimed tier sets the flag and ends the method. If no tier
                // qualifies, or the table is null, the flag is cleared below.
                if (isReward == true && isGet == true)
                {
                    _isConnectTimeNoti = true;
                    return;
                }
        
            }
        }
        _isConnectTimeNoti = false;
    }
    #endregion

    #region 프리에너지 노티
    public void UpdateGiveFreeEnergyNoti()
    {
        int currIdx = 0;
        for (int i = 0, max = GameData.GetTable<DataTable.Give_Free_Energy>().GetDataCount(); i < max; ++i)
        {
            // Uses the device's local clock hour (0 to 23), re-read on every row.
            currIdx = DateTime.Now.Hour;

            // The hour is the first two characters of the time strings, parsed as an integer.
            // Minutes are ignored, and a string shorter than two characters makes Substring throw.
            int startIdx = Convert.ToInt32(GameData.GetTable<DataTable.Give_Free_Energy>().GetData(i).Give_Free_Energy_Start_Time.Substring(0, 2));
            int endIdx = Convert.ToInt32(GameData.GetTable<DataTable.Give_Free_Energy>().GetData(i).Give_Free_Energy_End_Time.Substring(0, 2));
            // An end hour of 23 becomes 24 so the final hour of the day falls inside the window.
            // For example, start "22" and end "23" with the hour at 23 gives 22 <= 23 and 24 > 23,
            // so isReward is true.
            endIdx = endIdx == 23 ? (24) : endIdx;
            // isReward means the current hour is inside [start, end). isGiveTime means the window
            // has already ended today, so a missed slot still counts as claimable.
            bool isReward = startIdx <= currIdx && endIdx > currIdx;
            bool isGiveTime = endIdx <= currIdx;

            //이미 받았는지 체크

            bool isGet = false;

            for (int j = 0; j < GetEventInfo()._EventRewardList.Count; j++)
            {
                bool isSameEvent = GetEventInfo()._EventRewardList[j].event_idx == (int)eventPopType.Give_Free_Energy;
                // A slot is matched to a claimed entry by its Give_Free_Energy_Order, not by its
                // row position i.
                if (isSameEvent && GetEventInfo()._EventRewardList[j].check_idx == GameData.GetTable<DataTable.Give_Free_Energy>().GetData(i).Give_Free_Energy_Order)
                {
                    if (Convert.ToBoolean(GetEventInfo()._EventRewardList[j].is_reward)
                        == true)
                    {
                        isGet = true;
                        break;
                    }
                }
            }

            // The first slot that is open now or already past, and not claimed, sets the flag and
            // returns. For example, a 12 to 14 slot, the hour at 15 and no claimed entry gives a
            // notice. If no slot qualifies, the flag is cleared.
            if (isReward || isGiveTime)
            {
                if (isGet == false)
                {
                    _isGiveFreeEnergyNoti = true;
                    return;
                }
            }
        }
        _isGiveFreeEnergyNoti = false;
    }
    #endregion
    #region 누적 출석 노티
    public void UpdateCumulLoginNoti()
    {
        DataTable.CumulLogin_Table cumulLoginTabled = GameData.GetTable<DataTable.CumulLogin_Table>();
        Dictionary<int, List<DataForm.CumulLogin_Table>> table = cumulLoginTabled.GetAllData();
        if (table != null)
        {
            // Same tier pattern as the connect-time check. Each value list is one tier, judged
            // only by its first entry's Check_Day_Number against the accumulated login count.
            foreach (List<DataForm.CumulLogin_Table> data in table.Values)
            {
                bool isReward = data[0].Check_Day_Number <= cumulLoginTabled.GetAccLoginCount();

                bool isGet = isReward;
                for (int i = 0; i < GetEventInfo()._EventRewardList.Count; i++)
                {
                    bool isSameEvent = GetEventInfo()._EventRewardList[i].event_idx == (int)eventPopType.CumulLogin_Event;
                    // The claimed-reward entry is matched on Check_Connect_Idx, not on the day
                    // number used for the threshold.
                    if (isSameEvent && GetEventInfo()._EventRewardList[i].check_idx == data[0].Check_Connect_Idx)
                    {
                        if (GetEventInfo()._EventRewardList[i].is_reward == 1)
                        {
                            // A matching entry with is_reward == 1 marks the tier as claimed,
                            // which sets isGet to false.
                            isGet = !(GetEventInfo()._EventRewardList[i].is_reward == 1);
                            break;
                        }
                    }
                }
                // Any tier whose day has been reached and that is not claimed raises the notice.
                // Otherwise the notice is cleared after the loop.
                if (isReward == true && isGet == true)
                {
                    _isCumulLoginNoti = true;
                    return;
                }
            }
        }
        _isCumulLoginNoti = false;
    }
    #endregion
    #region 출전력 노티
    public void UpdateAttackPowerNoti()
    {
        // With no event data, the notice is cleared rather than left as it was.
        EventBaseInfo eventInfo = GetEventData().GetData((int)eventPopType.Attack_Power_Event);
        if (eventInfo == null)
        {
            _isAttackPowerNoti = false;
            return;
        }
        DateTime now = DateTime.Now;
        DateTime ReceivableTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventInfo.event_give_reward_time);
        DateTime endTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventInfo.event_progress_end_time);

        // Both bounds are exclusive. The notice is on strictly after the reward-giving time and
        // strictly before the event's end, in local time.
        bool isReward = now > ReceivableTime && now < endTime;
        _isAttackPowerNoti = isReward;
    }
    #endregion

    #region 충전 이벤트 노티
    public void UpdateChargeNoti(eventPopType type)
    {
        bool isCanNoti = false;
        // With no purchase record for this charge event, the notice is always on.
        if (QueryData._StoreInfo.GetEventChargeBMBuyInfo(type) == null)
        {
            isCanNoti = true;
        }
        else
        {
            int count = QueryData._StoreInfo.GetEventChargeBMList(type).Count;
            int buyCount = QueryData._StoreInfo.GetEventChargeBMBuyInfo(type).Count;
            // Otherwise the notice stays on while some offers remain unbought. For example, 3
            // listed offers and 2 purchases gives true, and 3 purchases gives false.
            isCanNoti = count > buyCount;
        }

        switch (type)
        {
            case eventPopType.Package_Charge: _isChargePackageNoti = isCanNoti; break;
            case eventPopType.Month_Charge: _isChargeMonthNoti = isCanNoti; break;
            case eventPopType.Package_Daily_Charge: _isChargeDailyNoti = isCanNoti; break;
        }
    }
    #endregion

    #region 출석체크노티
    public void UpdateDailySimpleNoti(eventPopType type)
    {
        // Without today's mission info the method returns and the cached flag keeps its previous
        // value.
        if (GetEventInfo().GetTodaySimpleDailyMissionInfo(type) == null)
        {
            return;
        }
        bool isTodayRewarded = GetEventData().IsRewarded(type, GetEventInfo().GetTodaySimpleDailyMissionInfo(type).mission_order);
        // Today's mission counts as complete when today's progress cur_value reaches the mission's
        // clear_value_max. With no progress record it counts as not complete.
        bool isTodayComplete = GetEventInfo().GetTodaySimpleDailyMissionData(type) != null ? GetEventInfo().GetTodaySimpleDailyMissionData(type).cur_value >= GetEventInfo().GetTodaySimpleDailyMissionInfo(type).clear_value_max : false;// 미션 완료했는지

        bool isTodayDailyNoti = false; // 미션 완료했고 보상 안받았으면

        // Today's part raises a notice only if it is complete and its mission_order has not been
        // rewarded.
        isTodayDailyNoti = isTodayRewarded ? false : isTodayComplete;

        bool isTotalRewarded = GetEventData().IsRewarded(type, GetEventInfo().GetTotalSimpleMissionInfo(type).mission_order);
        // The total reward compares the number of completed days against the total mission's
        // clear_value_max, but only when today's progress record exists. Otherwise it counts as
        // incomplete.
        bool isTotalComplete = GetEventInfo().GetTodaySimpleDailyMissionData(type) != null ? GetEventData().GetCompleteEventCount(type) >= GetEventInfo().GetTotalSimpleMissionInfo(type).clear_value_max : false;// 미션 완료했는지

        bool isTotalDailyNoti = false; // 미션 완료했고 보상 안받았으면
        isTotalDailyNoti = isTotalRewarded ? false : isTotalComplete;
        if (type == eventPopType.Daily_Charge_One)
        {
            // The flag is on if either today's reward or the total reward is claimable. Any type
            // other than Daily_Charge_One writes the count flag.
            _isDailyOneNoti = isTodayDailyNoti ? true : isTotalDailyNoti;
        }
        else
        {
            _isDailyCountNoti = isTodayDailyNoti ? true : isTotalDailyNoti;
        }
    }
    #endregion

    #region 미션 노티
    void CheckSimpleNoti(eventPopType type)
    {
        bool isMissionComplete = false;
        // Every day's mission tier for this type is compared against one shared current value from
        // the event info.
        List<EventSimpleMissionInfo> requestList = GetEventInfo().GetAllDaySimpleMissionInfo(type);

        for (int i = 0; i < requestList.Count; i++)
        {
            int curr = QueryData._EventInfo.GetCurVal(type);

            // A tier is claimable once the current value reaches its clear_value_max. For example,
            // tiers at 100, 300 and 500 with a current value of 320 make the first two eligible,
            // and the first of them not yet rewarded raises the notice.
            if (requestList[i].clear_value_max <= curr)
            {
                if (GetEventData().IsRewarded(type, requestList[i].mission_order) == false)
                {
                    isMissionComplete = true;
                    break;
                }
            }
        }
        switch (type)
        {
            case eventPopType.Gem_Charge_Count: _isMissionChargeNoti = isMissionComplete; break;
            case eventPopType.Gem_Use_Count: _isMissionUseNoti = isMissionComplete; break;
            case eventPopType.Contents_Buy: _isMissionBuyNoti = isMissionComplete; break;
            case eventPopType.Contents_Finish: _isMissionFinishNoti = isMissionComplete; break;
            case eventPopType.Gem_Charge_Count_Renewal: _isChargeRenewalNoti = isMissionComplete; break;
            case eventPopType.Team_Level_Event: _isTeamLevelNoti = isMissionComplete; break;
            // If the team-level package has no price info, its notice is forced on whatever the
            // mission state is. Otherwise it follows the mission check.
            case eventPopType.Team_Level_Package: _isTeamLevelPackageNoti = GetEventInfo().GetEventPriceInfo(type) != null ? isMissionComplete : true; break;
        }
    }

    public void UpdateSimpleNoti(eventPopType type)
    {
        // Without current mission progress, the method returns and leaves the flag unchanged.
        if (GetEventInfo().GetCurrentSimpleMissionData(type) == null)
        {
            return;
        }

        List<EventSimpleMissionInfo> requestList = GetEventInfo().GetAllDaySimpleMissionInfo(type);
        // When the mission table for this type is not loaded yet, it is requested from the server
        // and the check runs in the callback, so the flag updates later, not before this method
        // returns.
        if (requestList == null || requestList.Count == 0)
        {
            Network.ServerControl._RealServer.EventSimpleMissionInfo((int)type, (str) =>
            {
                CheckSimpleNoti(type);
            });
            return;
        }
        else
        {
            CheckSimpleNoti(type);
        }
    }

    public void UpdateSimpleNoti(eventPopType type, bool isCheckLv)
    {
        // Only the first call does the level sync. Later calls skip it and go straight to the
        // normal mission check for the requested type.
        if (!_isCheckData)
        {
            int heroLv = QueryData._HeroInfo._MemberInfo.level;
            
            Dictionary<eventPopType, EventSimpleMissionData> checkTeamLv = new Dictionary<eventPopType, EventSimpleMissionData>();
            // Only team-level events that EventController reports as in use take part. On the
            // first call, a requested type whose event is not in use gets no update.
            if (SingletonMono<EventController>.Instance.IsUseEvent((int)eventPopType.Team_Level_Event) == true)
            {
                checkTeamLv.Add(eventPopType.Team_Level_Event, QueryData._EventInfo.GetCurrentSimpleMissionData(eventPopType.Team_Level_Event));
            }
            if (SingletonMono<EventController>.Instance.IsUseEvent((int)eventPopType.Team_Level_Package) == true)
            {
                checkTeamLv.Add(eventPopType.Team_Level_Package, QueryData._EventInfo.GetCurrentSimpleMissionData(eventPopType.Team_Level_Package));
            }

            foreach (var obj in checkTeamLv)
            {
                if (obj.Value == null)
                {
                    // With no progress record yet, the full hero level is reported as the
                    // increment from 0.
                    SingletonMono<EventController>.Instance.CheckEventSimpleMissionUpdate((int)obj.Key, (int)SimpleMissionType.Level, 0, heroLv, delegate
                    {
                        UpdateSimpleNoti(obj.Key);
                    });
                }
                else
                {
                    // The server receives the difference, not the absolute level. For example,
                    // hero level 30 with stored progress 25 sends 5. The notice check runs in the
                    // completion callback.
                    if (obj.Value.cur_value < heroLv)
                    {
                        SingletonMono<EventController>.Instance.CheckEventSimpleMissionUpdate((int)obj.Key, (int)SimpleMissionType.Level, 0, (heroLv - obj.Value.cur_value), delegate
                        {
                            UpdateSimpleNoti(obj.Key);
                        });
                    }
                    else
                    {
                        // Progress is already at or above the hero level, so the notice is checked
                        // at once with no server call.
                        UpdateSimpleNoti(obj.Key);
                    }
                }
            }
            // The flag is set right after the requests are sent, not when their callbacks finish,
            // so a second call before they return skips the sync.
            _isCheckData = true;
        }
        else
        {
            UpdateSimpleNoti(type);
        }
    }
    #endregion

    #region 첫구매 노티
    public void UpdateGemChargeFirstNoti(eventPopType type)
    {
        bool isCheckTime = false;
        EventBaseInfo eventInfo = GetEventData().GetData((int)type);
        List<EventSimpleMissionInfo> requestList = GetEventInfo().GetAllDaySimpleMissionInfo(type);
        DateTime now = DateTime.Now;
        // The event's start and end stamps are converted to local time. Both bounds are inclusive
        // here.
        DateTime startTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventInfo.event_progress_start_time);
        DateTime endTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventInfo.event_progress_end_time);

        // Outside the event window, or without a mission table, the notice stays false.
        if (now >= startTime && now <= endTime && requestList != null)
        {
            for (int i = 0; i < requestList.Count; i++)
            {
                // 보상을 안받은 미션이 하나라도 있다면
                if (GetEventData().IsRewarded(type, requestList[i].mission_order) == false)
                {
                    isCheckTime = true;
                    break;
                }
            }
        }
        _isGemChargeFirstNoti = isCheckTime;
    }
    #endregion

    #region 더블 충전 노티
    public void UpdateChargeDoubleNoti(eventPopType type)
    {
        EventBaseInfo eventInfo = GetEventData().GetData((int)type);
        DateTime now = DateTime.Now;
        DateTime startTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventInfo.event_progress_start_time);
        DateTime endTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventInfo.event_progress_end_time);

        // Outside the event window, or without double-event info, the notice is off.
        if( GetEventInfo().GetDoubleEventInfo(type) == null || now < startTime || now > endTime)
        {
            _isChargeDoubleNoti = false;
        }
        else
        {
            int chargeCount = QueryData._StoreInfo.GetChargeShopList().Count;
            int completeCount = GetEventData().GetCompleteEventCount(type);
            // The notice stays on while fewer double bonuses have been completed than there are
            // items in the charge shop. For example, 6 shop items and 4 completions gives true.
            _isChargeDoubleNoti = completeCount < chargeCount;
        } 
    }
    #endregion

    #region 럭키잼 노티
    void CheckLuckyGemNoti()
    {
        MemberInfo memberInfo = QueryData._HeroInfo._MemberInfo;
        // Counts the lucky-gem slots unlocked by the player's VIP level. For example, VIP 3 with
        // slots at VIP 0, 1, 2 and 5 unlocks 3.
        int openVipCount = GetEventInfo().GetEventLuckyInfo().FindAll((o) =>
        {
            return o.vip_level <= memberInfo.vip_level;
        }).Count;
        int purchasedCount = GetEventInfo().GetEventLuckyData(eventPopType.Lucky_Gem) != null ? GetEventInfo().GetEventLuckyData(eventPopType.Lucky_Gem).cur_count : 0; // 구매한거
        // The next purchase is slot cur_count + 1, or 1 when nothing has been bought, and its
        // price is what the player's gems are checked against. If no slot matches, the price is 0.
        int currentCount = GetEventInfo().GetEventLuckyData(eventPopType.Lucky_Gem) != null ? GetEventInfo().GetEventLuckyData(eventPopType.Lucky_Gem).cur_count + 1 : 1;
        int price = GetEventInfo().GetCurrentEventLuckyInfo(currentCount) != null ? GetEventInfo().GetCurrentEventLuckyInfo(currentCount).sell_money_value : 0;
        bool isSaleCheck = openVipCount - purchasedCount > 0;
        bool isPriceCheck = memberInfo.gem >= price;
        // The notice is on only if at least one unlocked slot is unbought and the player can
        // afford the next one. For example, 3 unlocked and 1 bought leaves 2, and the price of
        // slot 2 must not exceed the player's gem count.
        this._isLuckyGemNoti = isSaleCheck ? isPriceCheck : false;
    }

    public void UpdateLuckyGemNoti()
    {
        EventBaseInfo eventInfo = GetEventData().GetData((int)eventPopType.Lucky_Gem);
        DateTime now = DateTime.Now;
        DateTime startTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventInfo.event_progress_start_time);
        DateTime endTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventInfo.event_progress_end_time);

        // Outside the event window the notice is cleared without contacting the server.
        if (now < startTime || now > endTime)
        {
            this._isLuckyGemNoti = false;
        }
        else if (GetEventInfo().GetEventLuckyInfo().Count == 0)
        {
            Network.ServerControl._RealServer.EventLuckyInfo((int)eventPopType.Lucky_Gem, delegate
            {
                CheckLuckyGemNoti();
            });
        }
        else
        {
            CheckLuckyGemNoti();
        }
    }
    #endregion

    #region 소비 랭킹
    public void UpdateSpendRankNoti()
    {
        // A missing rank record counts as a current value of 0.
        int curValue = GetEventInfo()._EventSpendMyRankData != null ? GetEventInfo()._EventSpendMyRankData.cur_value : 0;
        EventSpendMyRankData data = GetEventInfo()._EventSpendMyRankData;
        EventBaseInfo eventInfo = GetEventData().GetData((int)eventPopType.Spend_Rank);
        // Picks the last mission in list order whose threshold is at or below the current value,
        // so it assumes the list is sorted by ascending clear_value_max.
        EventSimpleMissionInfo table = GetEventInfo().GetAllDaySimpleMissionInfo(eventPopType.Spend_Rank) != null ?
            GetEventInfo().GetAllDaySimpleMissionInfo(eventPopType.Spend_Rank).FindLast((o) =>
            {
                return o.clear_value_max <= curValue;
            }) : null;
        // Missing event data, rank data or a reached tier turns the notice off.
        if (eventInfo == null || data == null || table == null)
        {
            _isSpendRankNoti = false;
            return;
        }

        // An unrewarded reached spending tier raises the notice at once, whatever the time window.
        if (GetEventData().IsRewarded(eventPopType.Spend_Rank, table.mission_order) == false)
        {
            _isSpendRankNoti = true;
            return;
        }
            
        DateTime now = DateTime.Now;
        DateTime ReceivableTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventInfo.event_give_reward_time);
        DateTime endTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventInfo.event_progress_end_time);
        // Once the tier is claimed, the ranking reward can still raise the notice, but only
        // strictly between the reward-giving time and the event end.
        bool isCanReward = now > ReceivableTime && now < endTime;

        // The rank reward counts as still pending when is_rank_reward is 0, and that is what
        // raises the notice.
        bool isRewarded = data.is_rank_reward == 0;

        _isSpendRankNoti = isCanReward ? isRewarded : false;
    }
    #endregion

    #region 상점 노티
    public void UpdateShopNoti(eventPopType type)
    {
        bool isCheck = false;

        EventShopInfo info = GetEventInfo().GetEventShopInfo(type);
        EventShopData data = GetEventInfo().GetEventShopData(type);
        List<EventShopListInfo> table = GetEventInfo().GetEventShopListInfo(type);

        // If any shop data is missing, the method returns and the cached flag keeps its previous
        // value.
        if (info == null || data == null || table == null)
        {
            return;
        }

        for (int i = 0; i < table.Count; i++)
        {
            int myVip = QueryData._HeroInfo.GetVipLevel();
            int originVip = table[i].sell_vip_level;
            int addVip = table[i].add_sell_vip_level;
            int originSellCount = table[i].sell_count;
            int addSellCount = table[i].add_sell_count;
            // The purchase limit gains add_sell_count once the player's VIP reaches
            // add_sell_vip_level. For example, sell_count 2, add_sell_count 1, add level 5 and VIP
            // 6 gives a limit of 3, while VIP 4 gives 2.
            int addStatus = addVip > myVip ? originSellCount : originSellCount + addSellCount;
            int buyCount = table[i].buy_count;

            bool isOpenDay = info.day_past_open == 1;
            // The item's open_times is compared with the shop's current opening round. A later
            // round counts as new, and an equal round counts as continuing.
            bool isNewTime = data.cur_open_times > table[i].open_times;
            bool isContinue = data.cur_open_times == table[i].open_times;
            bool isOpenVip = myVip >= originVip;
            bool isSellCheck = buyCount < addStatus;
            if (isOpenVip == true && isSellCheck == true)
            {
                // Because && binds tighter than ||, this is (day opened and a new round) or a
                // continuing round. A continuing round therefore passes even when day_past_open is
                // not 1.
                if (isOpenDay == true && isNewTime != false || isContinue)
                {
                    isCheck = true;
                    break;
                }
            }
        }

        switch (type)
        {
            case eventPopType.Shop_Season: _isShopSeasonNoti = isCheck; break;
            case eventPopType.Shop_Daily: _isShopDailyNoti = isCheck; break;
            case eventPopType.Shop_Weekly: _isShopWeeklyNoti = isCheck; break;
        }
    }
    #endregion

    #region 데이터 접근
    /// <summary>
    /// Shorthand for the player's event progress data held by QueryData.
    /// </summary>
    private QueryForm.EventInfo GetEventInfo()
    {
        return QueryData._EventInfo;
    }

    /// <summary>
    /// Shorthand for the EventController singleton, which holds event metadata and reward-claim
    /// state.
    /// </summary>
    private EventController GetEventData()
    {
        return SingletonMono<EventController>.Instance;
    }
    #endregion

}
