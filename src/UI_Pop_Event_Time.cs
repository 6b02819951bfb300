/*
 * Connect-time reward popup. Each reward tier in the Connect_Time_Reward table is a list whose
 * first element holds the claim state (IsGetReward, IsComplete, ConnectTimeSort). A coroutine
 * restarted every second increments a local connect-time counter and shows it. For each tier whose
 * Connect_Time has been passed and is not yet complete, it asks the server to update, and the
 * reply marks the tier and redraws the grid. Tier state is worked out again from the counter and
 * the server's reward list every time the grid is sorted. The claim-all button sends every
 * claimable tier's time in one request and shows the combined items.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PacketModel;
using DataForm;
using EventSystem;
using Network;
using System;
using System.Linq;

public class UI_Pop_Event_Time : UI_Pop_Event_Base
{
    public UIBaseGrid _baseGrid;

    public UILabel _eventInfo;
    public UILabel _nowConnectTime;

    /// <summary>
    /// Connect time in seconds: read from the table, then incremented by one on every tick.
    /// </summary>
    int _connectTime;
    /// <summary>
    /// The value returned by the table's GetLastConnectTime. Once _connectTime reaches it, the
    /// label shows this value instead.
    /// </summary>
    int _lastRewardTime;

    DataTable.Connect_Time_Reward _eventData;
    /// <summary>
    /// Tiers keyed by table key; only element 0 of each list is read for time and state.
    /// </summary>
    Dictionary<int, List<Connect_Time_Reward>> _eventAllData;

    /// <summary>
    /// The running tick coroutine. IEnum_CheckEventTime stops it before starting a replacement, so
    /// no more than one runs.
    /// </summary>
    IEnumerator _checkEventTime;
    WaitForSeconds _updateDelay;

    public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
    {
        base.Setup(eventIdx, parentSmall);
        // SetBaseData must run first: it loads the table and creates the coroutine that
        // UpdateEventConnect_Value's grid refresh restarts.
        SetBaseData();
        UpdateEventConnect_Value();
        BLUtils.SetLabelText(_eventInfo, SingletonMono<EventController>.Instance.GetData(eventIdx).explain_text);
    }

    void PopExit()
    {
        // Stops the tick so the label and refresh checks end with the popup.
        StopCoroutine(_checkEventTime);
        ClearBtnPopUpBackReplace();
        BtnPopUpBack();
        Exit();
    }

    // ClickActionName
    public void Btn_ClickClose()
    {
        PopExit();
    }

    public override void RefreshUI()
    {
    }

    public void UpdateGrid()
    {
        ArrayList dataList = new ArrayList();
        if (_eventAllData != null)
        {
            // Sorting calls GetSortEventLogin, which also re-derives each tier's flags from the
            // counter and the server reward list. The descending order follows the enum's numeric
            // values.
            foreach (KeyValuePair<int, List<Connect_Time_Reward>> pair in _eventAllData.OrderByDescending(item => GetSortEventLogin(item.Value)))
            {
                dataList.Add(pair.Value);
            }
        }
        _baseGrid.SetData(dataList);
        // Restarting runs one tick at once (refresh check and label) before the one-second wait.
        IEnum_CheckEventTime();
    }

    void SetBaseData()
    {
        // A single cached one-second wait is reused by every tick.
        _updateDelay = new WaitForSeconds(1f);
        _eventData = GameData.GetTable<DataTable.Connect_Time_Reward>();
        _eventAllData = _eventData.GetAllData();
        _lastRewardTime = _eventData.GetLastConnectTime();
        // Created here but only started by IEnum_CheckEventTime, which first stops this instance.
        _checkEventTime = CheckEventTime();
    }

    /// <summary>
    /// 서버에서 업데이트 한 리스트를 가져옴.
    /// </summary>
    void UpdateEventConnect_Value()
    {
        // Resets the counter to the table's connect time.
        _connectTime = _eventData.GetConnectTime();

        // NOTE : 서버에서 받아오는 값이 누적 시간이 아닌 정해진 시간마다 아이템 획득 여부에 대한 부분이어서 Get 상태에 대해 새로 한번 더 계산해야함.
        if (_eventAllData != null)
        {
            IDictionaryEnumerator enumerator = _eventAllData.GetEnumerator();
            while (enumerator.MoveNext())
            {
                List<Connect_Time_Reward> eventConnect = (List<Connect_Time_Reward>)enumerator.Value;

                // Flags are cleared first so that GetSortEventLogin derives them fresh; its result
                // is stored as ConnectTimeSort.
                eventConnect[0].IsGetReward = false;
                eventConnect[0].IsComplete = false;
                eventConnect[0].ConnectTimeSort = GetSortEventLogin(eventConnect);
            }
            // This runs only when there is table data, so without it the tick coroutine never
            // starts.
            UpdateGrid();
        }
    }

    void SetSortEventConnect(List<Connect_Time_Reward> eventConnect)
    {
        List<EventRewardList> recvList = QueryData._EventInfo._EventRewardList;
        int targetTime = eventConnect[0].Connect_Time;

        // Tiers that have been reached start out as claimable and complete.
        if (targetTime <= _connectTime)
        {
            eventConnect[0].IsGetReward = true;
            eventConnect[0].IsComplete = true;
        }

        for (int i = 0; i < recvList.Count; i++)
        {
            bool isEvent = recvList[i].event_idx == (int)eventPopType.Connect_Time;
            bool isCheckTime = recvList[i].check_idx == targetTime;
            bool isTimeReward = Convert.ToBoolean(recvList[i].is_reward);
            // A matching Connect_Time entry with is_reward set marks the tier complete but no
            // longer claimable. For example, Connect_Time 600, counter 900 and a rewarded entry
            // with check_idx 600 give IsGetReward false and IsComplete true.
            if (isEvent && isCheckTime)
            {
                if (isTimeReward)
                {
                    eventConnect[0].IsGetReward = !isTimeReward;
                    eventConnect[0].IsComplete = true;
                    break;
                }
            }
        }
    }

    void UpdateBaseData(List<Connect_Time_Reward> eventConnect)
    {
        ServerControl._RealServer.EventConnectTimeUpdate((string obj) =>
        {
            // On reply the counter is reloaded from the table and the tier is marked claimable and
            // complete. The grid is then redrawn, which restarts the tick.
            _connectTime = _eventData.GetConnectTime();
            eventConnect[0].IsGetReward = true;
            eventConnect[0].IsComplete = true;
            UpdateGrid();
        });
    }

    IEnumerator CheckEventTime()
    {
        // Compared before SetLabelInfo increments the counter.
        bool isComplete = _connectTime >= _lastRewardTime;
        
        CheckRefresh();
        SetLabelInfo(isComplete);
        
        // Rather than looping, each tick ends by starting a fresh CheckEventTime through
        // IEnum_CheckEventTime.
        yield return _updateDelay;
        IEnum_CheckEventTime();
    }

    void IEnum_CheckEventTime()
    {
        StopCoroutine(_checkEventTime);
        _checkEventTime = CheckEventTime();
        StartCoroutine(_checkEventTime);
    }

    void SetLabelInfo(bool isComplete)
    {
        // Shows the live counter until it reaches _lastRewardTime, then that fixed value; the
        // TimeSpan passes the same seconds value on.
        TimeSpan span = new TimeSpan(0, 0, !isComplete ? _connectTime : _lastRewardTime);
        BLUtils.SetLabelText(_nowConnectTime, BLUtils.SecHourMinSecToString((int)span.TotalSeconds));
        // Incremented even after completion; the label then stays on _lastRewardTime.
        _connectTime++;
    }

    void CheckRefresh()
    {
        if (_eventAllData != null)
        {
            IDictionaryEnumerator enumerator = _eventAllData.GetEnumerator();
            while (enumerator.MoveNext())
            {
                List<Connect_Time_Reward> eventConnect = (List<Connect_Time_Reward>)enumerator.Value;

                // The check is strictly less than: a tier at 600 seconds is requested on a tick
                // where the counter is above 600, and only while the tier is not yet complete.
                bool isComplete = eventConnect[0].Connect_Time < _connectTime && !eventConnect[0].IsComplete;

                if (isComplete)
                {
                    UpdateBaseData(eventConnect);
                }
            }
        }
    }

    eEventConnectSort GetSortEventLogin(List<Connect_Time_Reward> eventConnect)
    {
        SetSortEventConnect(eventConnect);

        // Complete and claimable maps to completeY_rewardN, complete and already claimed maps to
        // completeY_rewardY, and anything else maps to completeN.
        if (eventConnect[0].IsComplete)
        {
            if (eventConnect[0].IsGetReward)
            {
                return eEventConnectSort.completeY_rewardN;
            }
            else
            {
                return eEventConnectSort.completeY_rewardY;
            }
        }
        return eEventConnectSort.completeN;
    }

    public void OnClickGetAllRewards()
    {
        string resultCheckIdx = string.Empty;
        List<int> checkIdxLst = new List<int>();

        // 1. 모든 수령 가능 체크
        foreach (KeyValuePair<int, List<Connect_Time_Reward>> keyValue in _eventAllData)
        {
            List<Connect_Time_Reward> eventConnect = keyValue.Value;
            Connect_Time_Reward reward = eventConnect[0];
            
            // IsGetReward true means reached but not yet claimed, as set by SetSortEventConnect.
            if (reward.IsGetReward == true)
            {
                // 2. 패킷에 담을 정보 정리
                resultCheckIdx += $"{reward.Connect_Time.ToString()},";
                // Times are sent as a comma list with a trailing comma, for example "600,1200,"
                // for two tiers. The int list keeps them for the reward popup.
                checkIdxLst.Add(reward.Connect_Time);
            }
        }

        // 3. 보상 아이템 리스트 획득 팝업 UI 생성
        string resultErrorMsg = string.Empty;
        if (string.IsNullOrEmpty(resultCheckIdx))
        {
            // 보낼 인덱스 정보가 없는 경우 팝업 생성하지 않음.
            resultErrorMsg = DataString.GetUIString("Event_Complete_All_Error");
            BLUtils.CreateDialoguePopInstance(resultErrorMsg);
        }
        else
        {
            // After the reply the tier flags are derived again, the badges are refreshed, and then
            // the claimed items are shown.
            ServerControl._RealServer.EventReward((string result) =>
            {
                UIManager._Instance.UpdateTopMenu();
                UpdateEventConnect_Value();
                UpdateNoti();
                CreateGetEventItemPop(checkIdxLst);
            }, (int)eventPopType.Connect_Time, resultCheckIdx);
        }
    }

    void UpdateNoti()
    {
        SingletonMono<EventNoticeManager>.Instance.UpdateConnectTimeNoti();
        if (SingletonMono<EventController>.Instance.IsTabType((int)eventPopType.Connect_Time))
            SingletonMono<EventController>.Instance._eventTapController.UpdateNoti((int)eventPopType.Connect_Time, SingletonMono<EventNoticeManager>.Instance.IsEventNoti(eventPopType.Connect_Time));
    }

    void CreateGetEventItemPop(List<int> checkIdxLst)
    {
        List<ItemInfo> infos = new List<ItemInfo>();
        checkIdxLst.ForEach(obj =>
        {
            // All table rows for one claimed time. Null rows and rows with item index 0 are
            // skipped.
            List<Connect_Time_Reward> connectReward = _eventData.GetData(obj);

            for (int i = 0; i < connectReward.Count; i++)
            {
                if (connectReward[i] == null) continue;

                int itemIdx = connectReward[i].Reward_Item_Idx;
                int itemCount = connectReward[i].Reward_Item_Count;

                if (itemIdx == 0) continue;

                // Counts are merged per item: two tiers that each give 100 of the same item show
                // as one entry of 200.
                ItemInfo oriItemInfo = infos.Find(val => val.item_index == itemIdx);

                if (oriItemInfo == null)
                {
                    oriItemInfo = new ItemInfo();
                    oriItemInfo.item_index = itemIdx;
                    oriItemInfo.item_count = itemCount;
                    infos.Add(oriItemInfo);
                }
                else
                {
                    oriItemInfo.item_count += itemCount;
                }
            }
        });

        UIManager._Instance.CreatePackageItemPopupRewardGet(infos);
    }
}
