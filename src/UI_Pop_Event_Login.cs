/*
 * Shows the cumulative login event. It loads all login reward groups from CumulLogin_Table along
 * with the player's accumulated login count, labels the event period and the current count, and
 * fills a grid with the groups sorted by state. The event index passed to Setup is not stored
 * here; every lookup uses eventPopType.CumulLogin. Each group's state lives on its first row,
 * which the sort step writes and the grid then receives.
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
using CumulLogin_Table = DataForm.CumulLogin_Table;

/// <summary>
/// 17.01.21 일일 접속 이벤트
/// </summary>
public class UI_Pop_Event_Login : UI_Pop_Event_Base
{
    public UIBaseGrid _baseGrid;
    public UILabel _eventInfo;
    public UILabel _rewardPeriod;
    public UILabel _nowLoginDay;
    private int _loginCount;

    /// <summary>
    /// Each entry holds the rows of one login reward. Only element 0 of each list is read or
    /// written, so every list needs at least one row.
    /// </summary>
    private Dictionary<int, List<CumulLogin_Table>> _eventData;

    public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
    {
        base.Setup(eventIdx, parentSmall);

        SetData();
        SetLabelInfo();

        UpdateEventLogin_Value();
    }

    private void PopExit()
    {
        ClearBtnPopUpBackReplace();
        BtnPopUpBack();
        Exit();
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
        var login = _eventData;
        ArrayList array = new ArrayList();

        if (login != null)
        {
            // Sorts dictionary entries by each group's recomputed state in descending order, and
            // passes only the row lists to the grid.
            foreach (var item in login.OrderByDescending(item => GetSortEventLogin(item.Value)))
            {
                array.Add(item.Value);
            }
        }

        _baseGrid.SetData(array);
    }

    /// <summary>
    /// 데이터 세팅
    /// </summary>
    private void SetData()
    {
        DataTable.CumulLogin_Table table = GameData.GetTable<DataTable.CumulLogin_Table>();
        _eventData = table.GetAllData();
        _loginCount = table.GetAccLoginCount();
    }

    /// <summary>
    /// 정렬 데이터 업데이트
    /// </summary>
    private void UpdateEventLogin_Value()
    {
        if (_eventData != null)
        {
            foreach (List<CumulLogin_Table> evnetLogin in _eventData.Values)
            {
                evnetLogin[0].EventLoginSort = GetSortEventLogin(evnetLogin);
            }

            UpdateGrid();
        }
    }

    /// <summary>
    /// 정렬 설정
    /// </summary>
    private void SetSortEventLogin(List<CumulLogin_Table> eventLogin)
    {
        List<EventRewardList> rewardList = QueryData._EventInfo._EventRewardList;
        // Example: Check_Day_Number 5 with _loginCount 7 marks the group as reached and unclaimed.
        bool findLogin = eventLogin[0].Check_Day_Number <= _loginCount;

        if (findLogin == true)
        {
            eventLogin[0].IsGetReward = true; // 보상을 받지 않은 항목
            eventLogin[0].IsComplete = true; // 조건 충족 되었음
        }

        for (int rewardIndex = 0; rewardIndex < rewardList.Count; rewardIndex++)
        {
            // Any matching record stops the search and sets the flags. If is_reward is true,
            // IsGetReward becomes false (claimed); if it is false, IsGetReward becomes true.
            // IsComplete becomes true in both cases, even when the day count is not reached.
            bool findEvent = rewardList[rewardIndex].event_idx == (int)eventPopType.CumulLogin && rewardList[rewardIndex].check_idx == eventLogin[0].Check_Connect_Idx;

            if (findEvent == true)
            {
                bool isReward = Convert.ToBoolean(rewardList[rewardIndex].is_reward);
                eventLogin[0].IsGetReward = !isReward;
                eventLogin[0].IsComplete = true;
                break;
            }
        }
    }

    /// <summary>
    /// 라벨 세팅
    /// </summary>
    private void SetLabelInfo()
    {
        EventBaseInfo eventData = SingletonMono<EventController>.Instance.GetData((int)eventPopType.CumulLogin);
        DateTime startDate = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventData.event_progress_start_time);
        DateTime endDate = BLUtils.UnixTimeStampToLocalDateTimeForDB(eventData.event_progress_end_time);
        
        BLUtils.SetLabelText(_eventInfo, eventData.explain_text);
        // Fills the period text with the start and end month and day, after converting the Unix
        // timestamps to local time.
        BLUtils.SetLabelText(_rewardPeriod, DataString.GetUIString("Daily_connect_reward_string_ui1", new string[] { "<>value1<>", startDate.Month.ToString(), "<>value2<>", startDate.Day.ToString(), "<>value3<>", endDate.Month.ToString(), "<>value4<>", endDate.Day.ToString() }));
        BLUtils.SetLabelText(_nowLoginDay, DataString.GetUIString("CumulLogin_Day_Attend", new string[] { "<>value<>", BLUtils.SetCommaString(_loginCount) }));
    }

    /// <summary>
    /// 정렬 기준에 따른 정렬에 필요한 enum 값 리턴
    /// </summary>
    private eEventLoginSort GetSortEventLogin(List<CumulLogin_Table> eventLogin)
    {
        SetSortEventLogin(eventLogin);

        if (eventLogin[0].IsComplete == true)
        {
            if (eventLogin[0].IsGetReward == true)
            {
                return eEventLoginSort.completeY_rewardN;
            }
            return eEventLoginSort.completeY_rewardY;
        }
        return eEventLoginSort.completeN;
    }
}
