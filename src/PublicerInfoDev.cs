/*
 * Publisher settings for the DEV build: a fixed auth host and port and a market chosen by
 * platform.
 */
using UnityEngine;

public class PublicerInfoDev : PublisherInfoBase
{
    private string _dataKey = "authConfig";

    public override void SetPublisherSort()
    {
        _publishSort = ePublishSort.DEV;

        // iOS devices and the macOS editor get AppStore and everything else Google, following
        // GetAppPlatform's mapping.
        _marketIdx = GetAppPlatform() == RuntimePlatform.IPhonePlayer ? eMarketIdx.AppStore : eMarketIdx.Google;
    }

    public override void SetAddress()
    {
        if(UseCDNHostInfo() == true)
        {
            return;
        }

        _authServerIP = ServerHostConfig.Host("http://203.0.113.10");
        _authServerPort = ServerHostConfig.Port("8080");
    }

    public override void SetAddress(string ip, string port)
    {
        // UseCDNHostInfo is false in this class, so this overload returns without changing
        // anything and the fixed host from SetAddress() stays in use.
        if(UseCDNHostInfo() == false)
        {
            return;
        }

        _authServerIP = ip;
        _authServerPort = port;
        SetEditorAuthIPConfig();
    }

    public override bool UseCDNHostInfo()
    {
        return false;
    }

    public override string GetHostInfoFileAddress()
    {
        return ServerHostConfig.Url("http://203.0.113.10:8088/AdminTool/AssetBundle/hostinfo/DEV/hostinfo");
    }

    protected override void SetEditorAuthIPConfig()
    {
    }
}
