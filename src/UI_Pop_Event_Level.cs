/*
 * Shows the team-level mission event. Setup copies the event's mission rows into MissionInfo
 * objects, writes the event text and the member's team level into labels, and fills a grid with
 * the missions sorted by state. SetMissionInfo must run before UpdateEventLevel_Value, because the
 * sort step walks _missionInfo. Each mission's state comes from two checks: whether its
 * clear_value_max is within the event's current value, and whether the shared reward list holds a
 * claimed record for it. The sort step writes that state as flags on the same mission objects the
 * grid receives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataForm;
using DataTable;
using UI;
using UnityEngine;
using PacketModel;
using EventSystem;
using Network;

/// <summary>
/// 17.01.21 팀 레벨 별 미션 이벤트
/// </summary>
public class UI_Pop_Event_Level : UI_Pop_Event_Base
{
    public UIBaseGrid _baseGrid;
    public UILabel _eventInfo;
    public UILabel _nowTeamLevel;
    private int _eventIndex;
    
    /// <summary>
    /// Rebuilt on each Setup. The grid is given these same objects, so flags written while sorting
    /// are visible to the grid items.
    /// </summary>
    private List<MissionInfo> _missionInfo = new List<MissionInfo>();

    public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
    {
        base.Setup(eventIdx, parentSmall);

        _eventIndex = eventIdx;
        // Cleared so that a repeated Setup does not append a second copy of every mission.
        _missionInfo.Clear();

        SetMissionInfo();
        SetupUI();
        UpdateEventLevel_Value();
    }

    public void Btn_ClickClose()
    {
        PopExit();
    }

    /// <summary>
    /// 그리드 UI 리프레쉬
    /// </summary>
    public override void RefreshUI()
    {
    }

    /// <summary>
    /// 그리드 업데이트
    /// </summary>
    public void UpdateGrid()
    {
        List<MissionInfo> mission = _missionInfo;
        ArrayList array = new ArrayList();

        if (mission != null)
        {
            // GetSortEventLevel runs again for each item here, recomputing its flags, and items
            // are ordered by descending enum value of the returned state.
            foreach (var item in mission.OrderByDescending(item => GetSortEventLevel(item)))
            {
                array.Add(item);
            }
        }

        _baseGrid.SetData(array);
    }
    
    private void PopExit()
    {
        ClearBtnPopUpBackReplace();
        BtnPopUpBack();
        Exit();
    }

    /// <summary>
    /// 데이터 세팅
    /// </summary>
    private void SetMissionInfo()
    {
        List<EventSimpleMissionInfo> baseData = QueryData._EventInfo.GetAllDaySimpleMissionInfo((eventPopType)_eventIndex);

        baseData.ForEach(obj =>{
            MissionInfo missionInfo = new MissionInfo();
            missionInfo._eventIdx = obj.event_idx;
            missionInfo._missionOrder = obj.mission_order;
            missionInfo._clearTypeIdx = obj.clear_type_idx;
            missionInfo._clearValue = obj.clear_value;
            missionInfo._clearValueMax = obj.clear_value_max;
            missionInfo._battleModeTypeIdx = obj.battle_mode_type_idx;
            missionInfo._rewardIdx = obj.reward_idx;
            missionInfo._isChargeSimpleComplete = false;
            missionInfo._isChargeSimpleGetReward = false;
            missionInfo._chargeSimpleSort = eEventSimpleSort.non;
            _missionInfo.Add(missionInfo);
        });
    }

    /// <summary>
    /// 데이터 입력
    /// </summary>
    private void SetupUI()
    {
        BLUtils.SetLabelText(_eventInfo, SingletonMono<EventController>.Instance.GetData(_eventIndex).explain_text);
        BLUtils.SetLabelText(_nowTeamLevel, string.Format("{0} {1}", DataString.GetUIString("common_teamlevel"), QueryData._HeroInfo._MemberInfo.level));
    }

    /// <summary>
    /// 정렬 데이터 업데이트
    /// </summary>
    private void UpdateEventLevel_Value()
    {
        if (_missionInfo != null)
        {
            foreach (MissionInfo evnetInfo in _missionInfo)
            {
                // Stores the state on the mission; UpdateGrid then recomputes it while ordering.
                evnetInfo._chargeSimpleSort = GetSortEventLevel(evnetInfo);
            }

            UpdateGrid();
        }
    }

    /// <summary>
    /// 정렬 설정
    /// </summary>
    private void SetSortEventLevel(MissionInfo eventInfo)
    {
        List<EventRewardList> rewardList = QueryData._EventInfo._EventRewardList;
        EventSimpleMissionData data = QueryData._EventInfo.GetCurrentSimpleMissionData((eventPopType)_eventIndex);
        // This is the value the event tracks, not the member level shown in the label. It is 0
        // when no data exists, so only missions with clear_value_max of 0 or less count as
        // reached. Example: cur_value 30 and clear_value_max 25 gives 25 <= 30, so the mission is
        // reached.
        int teamLevel = (data != null) ? data.cur_value : 0;
        bool isComplete = eventInfo._clearValueMax <= teamLevel;

        if (isComplete == true)
        {
            eventInfo._isChargeSimpleGetReward = true; // 보상을 받지 않은 항목
            eventInfo._isChargeSimpleComplete = true; // 조건 충족 되었음
        }

        // Example: a record with this event index, check_idx equal to mission_order and is_reward
        // true marks the mission complete with GetReward false, which gives completeY_rewardY. A
        // matching record with is_reward false changes nothing, and the search goes on. Nothing in
        // this method clears the complete flag.
        for (int rewardIndex = 0; rewardIndex < rewardList.Count; rewardIndex++)
        {
            bool findEvent = rewardList[rewardIndex].event_idx == _eventIndex && rewardList[rewardIndex].check_idx == eventInfo._missionOrder;
            bool isReward = Convert.ToBoolean(rewardList[rewardIndex].is_reward);

            if (findEvent == true)
            {
                if (isReward == true)
                {
                    eventInfo._isChargeSimpleGetReward = !isReward;
                    eventInfo._isChargeSimpleComplete = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 정렬 기준에 따른 정렬에 필요한 enum 값 리턴
    /// </summary>
    private eEventSimpleSort GetSortEventLevel(MissionInfo eventInfo)
    {
        SetSortEventLevel(eventInfo);

        // Complete and unclaimed maps to completeY_rewardN, complete and claimed to
        // completeY_rewardY, and anything else to completeN.
        if (eventInfo._isChargeSimpleComplete == true)
        {
            if (eventInfo._isChargeSimpleGetReward == true)
            {
                return eEventSimpleSort.completeY_rewardN;
            }
            return eEventSimpleSort.completeY_rewardY;
        }
        return eEventSimpleSort.completeN;
    }
}
