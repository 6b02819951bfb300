/*
 * Hosts the event popup: a side tab strip and an anchor where the detail view for the chosen event
 * is created. Setup registers the side controller with EventController so that event rows can
 * update its badges, wires tab clicks back here, and loads the first event. Each tab switch
 * requests that event's data from the server. In the reply it asks EventController whether to show
 * the detail or close the popup with an ended message.
 */
using UnityEngine;

public class UI_Pop_Event : UIBaseModel
{
    public UI_Event_Side_Controller _sideEventController;

    public Transform _anchor;

    GameObject _currentPop;

    public void Setup(EventInfoData selectedEvent)
    {
        // Registered first so that notice updates from event rows reach this tab strip.
        SingletonMono<EventController>.Instance._eventTapController = _sideEventController;
        _sideEventController.Setup(OnClickSidEventTab, selectedEvent);
        // Called directly because the side controller already holds selectedEvent as selected and
        // would ignore a click on it.
        OnClickSidEventTab(selectedEvent);
    }

    public void OnClickSidEventTab(EventInfoData eventInfoData)
    {
        // Closes this popup and shows the progress-time-ended message.
        System.Action fail = () =>
        {
            BtnPopUpBack();
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Attack_Power_ProgressTime_End"));
        };

        // The created detail is kept in _currentPop. The callbacks read that field when the reply
        // arrives, not when the request is sent.
        System.Action success = () =>
        {
            _currentPop = UIManager._Instance.CreateEventTabDetail(eventInfoData._eventIdx, EventSystem.eventTypeIdx.Tab_Event, _anchor.gameObject);
        };

        // The event index doubles as the pop type. Each case picks the matching server request.
        // The third argument of CheckClosePopEvent is true when the refreshed data comes back
        // empty, or, for the bonus events, when the event is no longer in use.
        switch ((EventSystem.eventPopType)eventInfoData._eventIdx)
        {
            case EventSystem.eventPopType.Attack_Power:
                Network.ServerControl._RealServer.EventPowerRankInfo((result) => { SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, QueryData._EventInfo._EventPowerRankList.Count == 0, _currentPop); });
                break;
            case EventSystem.eventPopType.Acc_PackageGood_Event:
                Network.ServerControl._RealServer.EventAccLoginInfo((result) => { SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, QueryData._EventInfo._EventAccLoginInfo.Count == 0, _currentPop); });

                break;
            case EventSystem.eventPopType.Connect_Time:
                Network.ServerControl._RealServer.EventConnectTimeUpdate((result) => { SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, QueryData._EventInfo._EventConnectTimeInfo.Count == 0, _currentPop); });
                break;
            case EventSystem.eventPopType.Free_Energy:
                // Free energy never takes the fail path: it passes no fail action and a flag of
                // false.
                Network.ServerControl._RealServer.EventFreeEnergyInfo((result) => { SingletonMono<EventController>.Instance.CheckClosePopEvent(null, success, false, _currentPop); });
                break;
            case EventSystem.eventPopType.ChargeBusterMedalDiaMoney:
            case EventSystem.eventPopType.ChargeBusterMedalSweep:
            case EventSystem.eventPopType.ChargeBusterMedalMoney: {
                Network.ServerControl._RealServer.EventChargeBMInfo((result) => { SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, QueryData._StoreInfo.GetEventChargeBMList((EventSystem.eventPopType)eventInfoData._eventIdx).Count == 0, _currentPop); });
            }
            break;
            case EventSystem.eventPopType.Mission_DailyAttendance_DiaMoney:
            case EventSystem.eventPopType.Mission_DailyAttendance_Item:
            {
                Network.ServerControl._RealServer.EventSimpleDailyMissionInfo(eventInfoData._eventIdx, (result) => { SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, QueryForm.Parser.GetEventSimpleMissionInfo().Count == 0, _currentPop); });
            }
            break;
            // These indices share the simple mission request and its empty check.
            case (EventSystem.eventPopType)2:
            case (EventSystem.eventPopType)8:
            case (EventSystem.eventPopType)11:
            case (EventSystem.eventPopType)21:
            case (EventSystem.eventPopType)22:
            case (EventSystem.eventPopType)23:
            case (EventSystem.eventPopType)27:
            case (EventSystem.eventPopType)28:
            {
                Network.ServerControl._RealServer.EventSimpleMissionInfo(eventInfoData._eventIdx, (result) => { SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, QueryForm.Parser.GetEventSimpleMissionInfo().Count == 0, _currentPop); });
            }
            break;
            case EventSystem.eventPopType.Event_All_Lucky:
            {
                Network.ServerControl._RealServer.EventLuckyInfo(eventInfoData._eventIdx, (result) => { SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, QueryData._EventInfo.GetEventLuckyInfo().Count == 0, _currentPop); });
            }
            break;
            case (EventSystem.eventPopType)12:
            case (EventSystem.eventPopType)13:
            case (EventSystem.eventPopType)18:
            {
                Network.ServerControl._RealServer.EventShopInfo(eventInfoData._eventIdx, (result) => { SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, QueryForm.Parser.GetEventShopInfo().Count == 0, _currentPop); });
            }
            break;
            case EventSystem.eventPopType.Event_Double_Exp:
            case EventSystem.eventPopType.Event_All_Double:
            case EventSystem.eventPopType.Event_Special_Combination:
            {
                Network.ServerControl._RealServer.EventBaseInfo((obj) => { SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, SingletonMono<EventController>.Instance.IsUseEvent(eventInfoData._eventIdx) == false, _currentPop); });
            }
            break;
            default:
                // Types not listed skip the server request and go straight to CheckClosePopEvent
                // with no fail action.
                SingletonMono<EventController>.Instance.CheckClosePopEvent(null, success, false, _currentPop);
                break;
        }
    }

}
