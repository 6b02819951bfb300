/*
 * Publisher settings for the OPEN build with a fixed auth host and port. The ip and port overload
 * has no effect because UseCDNHostInfo returns false.
 */
using UnityEngine;

public class PublicerInfoOpen : PublisherInfoBase
{
    public override void SetPublisherSort()
    {
        _publishSort = ePublishSort.OPEN;

        // Uses the same O2 markets as the live publisher, split by platform.
        _marketIdx = GetAppPlatform() == RuntimePlatform.IPhonePlayer ? eMarketIdx.O2 : eMarketIdx.GameFierO2;
    }

    public override void SetAddress()
    {
        if (UseCDNHostInfo() == true)
        {
            return;
        }

        _authServerIP = ServerHostConfig.Host("http://203.0.113.12");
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
        return false;
    }

    public override string GetHostInfoFileAddress()
    {
        return ServerHostConfig.Url("http://203.0.113.10:8088/AdminTool/AssetBundle/hostinfo/OPEN/hostinfo");
    }
}
