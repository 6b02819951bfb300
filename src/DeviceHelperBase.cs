/*
 * Supplies device information through Unity and .NET calls, with platform-neutral defaults that
 * the Android, iOS and editor subclasses override. The non-virtual getters read
 * UnityEngine.SystemInfo, Application or the network interfaces directly. The virtual ones return
 * fixed values or do nothing unless a subclass overrides them.
 */
using System;
using System.Security;
using System.Net.NetworkInformation;
using System.Net.Sockets;

public class DeviceHelperBase
{
    public DeviceHelperBase()
    {
    }
    public string GetDeviceModel()
    {
        return UnityEngine.SystemInfo.deviceModel;
    }

    /// 고유 장비 번호.
    public string GetDeviceID()
    {
        return UnityEngine.SystemInfo.deviceUniqueIdentifier;
    }

    // OS 타입.
    public string GetOsType()
    {
        return UnityEngine.Application.platform.ToString();
    }

    public string GetOsVersion()
    {
        return UnityEngine.SystemInfo.operatingSystem;
    }

    public virtual string GetCountryCode()
    {
        return string.Empty;
    }

    // 내 디바이스 IP.
    public string GetClientIP()
    {
        // Walks every address of every interface and keeps the last IPv4 or IPv6 unicast address
        // it sees, with no interface skipped. If enumeration throws, the address found so far is
        // returned, which may be empty.
        string address = string.Empty;
        try
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface networkInterface in interfaces)
            {
                foreach (UnicastIPAddressInformation information in networkInterface.GetIPProperties().UnicastAddresses)
                {
                    if (information.Address.AddressFamily == AddressFamily.InterNetwork ||
                        information.Address.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        address = information.Address.ToString();
                    }
                }
            }
        }
        catch (Exception)
        {
        }

        return address;
    }

    // OS LANG.
    public UnityEngine.SystemLanguage GetLangCode()
    {
        return UnityEngine.Application.systemLanguage;
    }

    public virtual bool IsWifiConnecting()
    {
        return true;
    }

    public virtual int GetOSAPILevel()
    {
        return 0;
    }

    public virtual void SetClipBoard(string str)
    {
        UnityEngine.GUIUtility.systemCopyBuffer = str;
    }

    public virtual int GetAvailableStorageSizeMB()
    {
        // Defaults used when a platform does not override them: 100000 MB for storage here and
        // 1024 MB for memory below.
        return 100000;
    }

    public virtual int GetTotalFileStorageSizeMB()
    {
        return 100000;
    }

    public virtual long GetAvailableMemorySizeMB()
    {
        return 1024;
    }

    public virtual long GetTotalMemorySizeMB()
    {
        return 1024;
    }

    // 와이파이 신호세기 관련.
    public virtual void SetWifi()
    {
    }

    public virtual int GetWifiLevel()
    {
        // Defaults to the top level, MAX_LEVEL - 1 = 4.
        return MAX_LEVEL - 1;
    }

    public virtual void CheckShortCutInfo()
    {
    }

    public virtual void SendNotificationforWatch(string message)
    {

    }

    public virtual void MakeVibrate()
    {
    }

    protected static long _MEGA_BYTE = 1024 * 1024;
    /// <summary>
    /// Number of Wi-Fi signal levels; levels run from 0 to MAX_LEVEL - 1.
    /// </summary>
    protected const int MAX_LEVEL = 5;
}
