/*
 * Persistent MonoBehaviour singleton that owns the active push service. StartPushService builds
 * the concrete PushServiceBase for the requested type, initializes it with this GameObject and
 * starts it. The remaining public methods forward to that service, and OnDestroy calls
 * QuitService. StartPushService must run before any other call, because until then _service is
 * null.
 */
using UnityEngine;

public class PushManager : SingletonMono<PushManager>
{
    private ePushServiceType        _eCurrentPushService;
    private PushServiceBase     _service;

    public PushManager()
    {
    }

    private void Awake()
    {
        // Keeps this object alive across scene loads, and with it the service and its callbacks.
        DontDestroyOnLoad(transform.gameObject);
    }

    public void StartPushService(ePushServiceType eType)
    {
        _eCurrentPushService = eType;

        // A type not listed here leaves _service as it was, so the calls below use the previous
        // service, or null if none was made.
        switch (_eCurrentPushService)
        {
            case ePushServiceType.JPush:
                {
                    _service = new JPushService();
                }
                break;
            case ePushServiceType.GoogleiOS:
                {
                    _service = new GoogleiOSPushService();
                }
                break;
            case ePushServiceType.Editor:
                {
                    _service = new EditorPushService();
                }
                break;
        }

        // Initialization comes before StartService; for the Firebase service, this is where the
        // event handlers are attached.
        _service.InitializeSerivce(gameObject);
        _service.StartService();
    }

    public bool IsPushOn()
    {
        return _service.IsPushOn();
    }

    public void StopPushService()
    {
        _service.StopService();
    }

    public void ResumePushService()
    {
        _service.ResumeService();
    }

    public void OnDestroy()
    {
        _service.QuitService();
    }

    #region Register LocalPush
    public string GetPushRegisterationKey()
    {
        return _service.GetRegisterationKey();
    }

    public void ReserveLocalPushByDelay(long notiId, string szTitle, string szContent, string szExtraStr, int nDelay)
    {
        _service.ReserveLocalNotificationByDelay(notiId, szTitle, szContent, szExtraStr, nDelay);
    }

    public void ReserveLocalPushByDayOfWeek(long notiId, string szTitle, string szContent, string ExtraStr, int nDayOfWeek, int nHour, int nMinute, int nSeconds)
    {
        System.DateTime datetime = System.DateTime.Today;
        // A notification is scheduled only when today is already the requested day, using
        // DayOfWeek numbering with Sunday as 0. For example, on a Monday, nDayOfWeek 1 reserves
        // today at nHour:nMinute:nSeconds, and any other value reserves nothing.
        if((int)datetime.DayOfWeek == nDayOfWeek)
        {
            _service.ReserveLocalNotificationByDate(notiId, szTitle, szContent, ExtraStr, datetime.Year, datetime.Month, datetime.Day, nHour, nMinute, nSeconds);
        }
    }

    public void ReserveLocalPushByDate(long notiId, string szTitle, string szContent, string szExtraStr, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSeconds)
    {
        _service.ReserveLocalNotificationByDate(notiId, szTitle, szContent, szExtraStr, nYear, nMonth, nDay, nHour, nMinute, nSeconds);
    }

    public void RemoveLocalPush(long notiId)
    {
        _service.RemoveLocalNotification(notiId);
    }

    public void ClearLocalPush()
    {
        _service.ClearLocalNotification();
    }
    #endregion

    #region CallBack Function
    /// <summary>
    /// These callbacks only write the received extra string to the Unity log.
    /// </summary>
    public void OpenNotificationCallBack(string szExtra)
    {
        Debug.Log(" =========================== PushManager -> OpenNotificationCallBack -> data = " + szExtra);
    }

    public void RecieveMessageCallBack(string szExtra)
    {
        Debug.Log(" =========================== PushManager -> RecieveMessageCallBack -> data = " + szExtra);
    }

    public void ReceiveNotificationCallBack(string szExtra)
    {
        Debug.Log(" =========================== PushManager -> ReceiveNotificationCallBack -> data = " + szExtra);
    }
    #endregion
}
