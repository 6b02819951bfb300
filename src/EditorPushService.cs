/*
 * Stands in for a push service when running inside the editor. Every lifecycle and
 * local-notification call does nothing, the registration key is always empty, and push is always
 * reported on, so PushManager can make the same calls without a device.
 */
using UnityEngine;

public class EditorPushService : PushServiceBase
{
    public EditorPushService()
        : base()
    {
        
    }

    public override void InitializeSerivce(GameObject receiverObject)
    {
        // The key is set to an empty string rather than left null, which matches what
        // GetRegisterationKey returns.
        _szRegisterationKey = string.Empty;
    }

    public override void StartService() { }

    public override void ResumeService() { }

    public override void StopService() { }

    public override void QuitService() { }

    public override string GetRegisterationKey()
    {
        return string.Empty;
    }

    public override void ReserveLocalNotificationByDelay(long notiId, string szTitle, string szContent, string szExtra, int nDelay)
    {

    }

    public override void ReserveLocalNotificationByDate(long notiId, string szTitle, string szContent, string szExtra, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSeconds)
    {

    }

    public override void RemoveLocalNotification(long notiId)
    {
    }

    public override void ClearLocalNotification()
    {
    }

    public override bool IsPushOn()
    {
        return true;
    }
}
