/*
 * Builds the event side tabs and tracks which one is selected. Setup first creates one cell for
 * each event that is in use, inside its exposure window and of tab type, in exposure order. It
 * then stores the click callback and highlights the selected event. Clicking a tab with a
 * different event index changes the selection and calls back into the owning popup; notice badges
 * can be refreshed for one event or for all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UI_Event_Side_Controller : MonoBehaviour
{
    public GameObject _sideEventPrefab;
    public GameObject _offsetGrid;
    public UIGrid _grid;

    readonly int SHOW_TWEEN = 100;
    // 사이드에서 사라지는 값
    readonly int HIDE_TWEEN = 500;

    List<UI_SideSelect_Event> _sideEvents = new List<UI_SideSelect_Event>();

    System.Action<EventInfoData> _onClickCallback = default;

    EventInfoData _selectedEvent = default;
    public void Setup(System.Action<EventInfoData> onClickCallback, EventInfoData selectedEvent)
    {
        CreateGrid();

        _onClickCallback = onClickCallback;
        _selectedEvent = selectedEvent;
        UpdateSelected();
    }

    public void UpdateNoti(int eventIdx, bool isNoti)
    {
        // Matches by event index, so a cell for eventIdx has to exist among the created tabs.
        var tmp = _sideEvents.Find(obj => obj._eventIdx == eventIdx);

        tmp.SetNotice(isNoti);
    }

    /// <summary>
    /// for문이 귀찮게 느껴지지만 그리드 자체를 리셋하는 건 다른 기능에 영향이 있을 것 같아서 일단 이런 형식으로 놔뒀습니다.
    /// </summary>
    public void AllUpdateNoti()
    {
        for (int i = 0; i < _sideEvents.Count; i++)
        {
            // The event index is cast straight to the pop type, so the two share values.
            var tmp = SingletonMono<EventNoticeManager>.Instance.IsEventNoti((EventSystem.eventPopType)_sideEvents[i]._eventIdx);

            _sideEvents[i].SetNotice(tmp);
        }
    }

    void CreateGrid()
    {
        var tmp = new List<EventInfoData>();
        var eventList = QueryData._EventInfo._EventBaseInfo;
        foreach (var item in eventList.OrderBy(item => item.event_exposure_order))
        {
            var data = new EventInfoData();
            // All three checks must pass; the EventInfoData made above is added only then.
            if (SingletonMono<EventController>.Instance.IsUseEvent(item.event_idx) &&
                SingletonMono<EventController>.Instance.IsExposureTime(item.event_exposure_start_time,
                    item.event_exposure_end_time) &&
                SingletonMono<EventController>.Instance.IsTabType(item.event_idx))
            {
                data._eventIdx = item.event_idx;
                tmp.Add(data);
            }
        }
        tmp.ForEach((obj) =>
        {

            var prefab = BLUtils.CopyGameObjectWithParent(_sideEventPrefab, _grid.gameObject);
            var cell = prefab.GetComponent<UI_SideSelect_Event>();
            cell.Setup(obj, OnClickEventTab);
            _sideEvents.Add(cell);
        });
    }

    public void OnClickEventTab(EventInfoData data)
    {
        // Clicks on the tab that is already selected do nothing. The selection is stored before
        // the callback check, but the highlights are refreshed only when a callback is set.
        if (data._eventIdx != _selectedEvent._eventIdx)
        {
            _selectedEvent = data;
            if (_onClickCallback != null)
            {
                _onClickCallback(data);
                UpdateSelected();
            }
        }
    }

    private void UpdateSelected()
    {
        foreach (var sel in _sideEvents)
        {
            sel.SetSelect(sel._eventIdx == _selectedEvent._eventIdx);
        }
    }
}

public class EventInfoData
{
    public int _eventIdx = default;
    public int _formation_idx = default;
}
