/*
 * Push service chosen for ePushServiceType.JPush. All lifecycle and local-notification methods are
 * empty and IsPushOn always returns true, so GetRegisterationKey is the only member that reads any
 * state.
 */
using UnityEngine;

public class JPushService : PushServiceBase
{
    public JPushService()
        : base()
    {
    
    }

    public override void InitializeSerivce(GameObject receiverObject)
    {
    }

    public override void StartService()
    {
    }

    public override void ResumeService()
    {
    }

    public override void StopService()
    {
    }

    public override void QuitService()
    {
    }

    public override string GetRegisterationKey()
    {
        // Nothing in this class assigns the key, so it stays at its default of null, unlike the
        // editor service, which returns an empty string.
        return _szRegisterationKey;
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
