/*
 * Publisher settings for the live build, whose auth server address comes from CDN host info rather
 * than a fixed host.
 */
using UnityEngine;

public class PublicerInfoJaldaRex : PublisherInfoBase
{
    public override void SetPublisherSort()
    {
        _publishSort = ePublishSort.OPEN;
        // This second assignment is the one that remains, so the sort ends as LIVE.
        _publishSort = ePublishSort.LIVE;

        _marketIdx = GetAppPlatform() == RuntimePlatform.IPhonePlayer ? eMarketIdx.O2 : eMarketIdx.GameFierO2;
    }

    public override void SetAddress()
    {
        // UseCDNHostInfo is always true here, so this method never sets an address; until
        // SetAddress(ip, port) runs, GetAuthServerAddress returns just ":".
        if (UseCDNHostInfo() == true)
        {
            return;
        }

        _authServerIP = ServerHostConfig.Host("http://auth.live-publisher.example");
        _authServerPort = ServerHostConfig.Port("8080");
    }

    public override void SetAddress(string ip, string port)
    {
        if (UseCDNHostInfo() == false)
        {
            return;
        }

        _authServerIP = ip;
        _authServerPort = port;
    }

    public override bool UseCDNHostInfo()
    {
        return true;
    }

    public override string GetHostInfoFileAddress()
    {
        return ServerHostConfig.Url("http://patch.live-publisher.example/hostinfo/Live/hostinfo");
    }

    public override void SetSDKUserInfo(string data)
    {
        Singleton<SDKManager>._Instance.SetSDKUserInfo(data);
    }
}
