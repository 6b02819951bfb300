/*
 * Publisher settings whose auth address comes only from SetAddress(ip, port), and which forward
 * SDK user data to SDKManager.
 */
using UnityEngine;

public class PublicerInfoWelmeRia : PublisherInfoBase
{
    /// <summary>
    /// Leaves _publishSort and _marketIdx at their enum defaults.
    /// </summary>
    public override void SetPublisherSort()
    {
        
    }

    public override bool UseCDNHostInfo()
    {
        return false;
    }

    public override void SetAddress(string ip, string port)
    {
        _authServerIP = string.Format("http://{0}", ip);
        _authServerPort = port;
    }

    public override void SetSDKUserInfo(string data)
    {
        Singleton<SDKManager>._Instance.SetSDKUserInfo(data);
    }
}
