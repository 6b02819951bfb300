/*
 * Abstract contract shared by the editor, Firebase iOS and JPush services. Its lifecycle runs
 * InitializeSerivce, then StartService, StopService and ResumeService, and ends in QuitService. It
 * also covers the registration key, the push-on state and local-notification scheduling.
 */
using UnityEngine;

public abstract class PushServiceBase
{
    public static readonly bool DEBUG_MODE = true;

    /// <summary>
    /// Subclasses set this field and read it back through GetRegisterationKey.
    /// </summary>
    protected string			_szRegisterationKey;
    protected GameObject		_receiverObject;

    public abstract void InitializeSerivce(GameObject receiverObject);
    
    public abstract void StartService();
    public abstract void StopService();
    public abstract void ResumeService();
    public abstract void QuitService();

    public abstract string GetRegisterationKey();
    public abstract bool IsPushOn();

    public abstract void ReserveLocalNotificationByDelay(long notiId, string szTitle, string szContent, string szExtra, int nDelay);
    public abstract void ReserveLocalNotificationByDate(long notiId, string szTitle, string szContent, string szExtra, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSeconds);
    public abstract void RemoveLocalNotification(long notiId);
    public abstract void ClearLocalNotification();
}
