/*
 * Backs push on iOS with Firebase Cloud Messaging. InitializeSerivce subscribes to the static
 * Firebase token and message events. OnTokenReceived stores the delivered token in the shared
 * _szRegisterationKey field, GetRegisterationKey hands it back, and QuitService detaches both
 * handlers. The local-notification methods and the start, stop and resume calls do nothing here.
 */
using System;
using UnityEngine;
using Firebase;
using Firebase.Messaging;

public class GoogleiOSPushService : PushServiceBase
{
    public GoogleiOSPushService()
        : base()
    {
    
    }

    private void RegistEventCallback()
    {
        // These events are static, so each call adds another subscription; PushManager calls
        // InitializeSerivce once per StartPushService.
        Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
        Firebase.Messaging.FirebaseMessaging.MessageReceived += OnMessageReceived;
    }

    public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
        // Until Firebase raises this event the key stays null, so GetRegisterationKey returns null
        // before then.
        _szRegisterationKey = token.Token;
    }

    public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {

    }

    public override void InitializeSerivce(GameObject receiverObject)
    {
        RegistEventCallback();
    }

    public override void QuitService()
    {
        // A new delegate for the same instance method compares equal to the one that was added, so
        // this removes the earlier subscription.
        FirebaseMessaging.TokenReceived -= new EventHandler<TokenReceivedEventArgs>(OnTokenReceived);
        FirebaseMessaging.MessageReceived -= new EventHandler<MessageReceivedEventArgs>(OnMessageReceived);
    }

    public override bool IsPushOn()
    {
        // Reports the game's own push-alarm setting from GameServerChannelManager rather than
        // anything Firebase provides.
        return Singleton<GameServerChannelManager>._Instance.IsPushAlaramOn();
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

    public override string GetRegisterationKey()
    {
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
}
