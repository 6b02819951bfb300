/*
 * Base for per-publisher settings: publisher sort, market, auth server address and the server
 * config parsed from a reply. Subclasses override the virtual hooks they need, and the rest stay
 * no-ops or return empty defaults.
 */
using System;
using UnityEngine;
using QueryForm;

public class PublisherInfoBase
{
    public eMarketIdx _marketIdx;
    public ePublishSort _publishSort;
    protected string _authServerIP;
    protected string _authServerPort;

    protected PacketModel.ServerConfig _serverConfig = null;
    protected string _hostInfoServerAddress;
    protected string _panhoInfo = string.Empty;
    public string PanhoInfo { get { return _panhoInfo; } set { _panhoInfo = value; } }

    /// <summary>
    /// Sets the address first, then sort and market. Publishers that use CDN host info leave the
    /// address unset here and rely on SetAddress(ip, port) later.
    /// </summary>
    public void Setup()
    {
        SetAddress();
        SetPublisherSort();
    }

    public UnityEngine.RuntimePlatform GetAppPlatform()
    {
        // Editors map to the device they stand in for: the Windows editor counts as Android and
        // the macOS editor as iPhone. Any other platform counts as Android.
        var platform = Application.platform;

        switch (platform)
        {
            case RuntimePlatform.Android:
            case RuntimePlatform.WindowsEditor:
                return RuntimePlatform.Android;
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.IPhonePlayer:
                return RuntimePlatform.IPhonePlayer;
        }

        return RuntimePlatform.Android;
    }

    /// <summary>
    /// Loads the shared parser, then keeps the parsed config; GetServerConfig returns null before
    /// this runs.
    /// </summary>
    public virtual void SetupServerConfig(string data)
    {
        Parser.SetupData(data);
        _serverConfig = Parser.GetServerConfig();
    }

    public PacketModel.ServerConfig GetServerConfig()
    {
        return _serverConfig;
    }

    public virtual string GetHostInfoFileAddress()
    {
        return string.Empty;
    }

    public virtual void SetPublisherSort()
    {
        
    }

    public virtual bool UseCDNHostInfo()
    {
        return false;
    }

    public virtual void CreateAccount(string id, string pw, Action<string> onResult)
    {
        
    }

    protected virtual void SetEditorAuthIPConfig()
    {
    }

    public virtual void LoginAccount(string id, string pw, Action<string> onResult)
    {

    }

    public virtual void SetAddress()
    {
        
    }

    public virtual void SetAddress(string ip, string port)
    {
        
    }

    public virtual string GetAuthServerAddress()
    {
        return _authServerIP + ":" + _authServerPort;
    }

    public virtual void SetSDKUserInfo(string data)
    {
        
    }
}
