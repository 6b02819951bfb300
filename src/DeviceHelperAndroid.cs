/*
 * Answers device queries on Android by calling Java APIs through Unity's JNI wrappers, replacing
 * the defaults of DeviceHelperBase. Most queries start from the current Unity activity and ask it
 * for a system service such as activity or connectivity. The network checks share one path:
 * GetNetWorkInfo fetches the active NetworkInfo, IsNetWorkConnected tests it, and the two-argument
 * GetNetWorkConnectInfo classifies it as Wi-Fi or a mobile subtype. The Wi-Fi signal level uses
 * the WifiManager cached in _manager, so SetWifi must run before GetWifiLevel.
 */
using System;
using System.Security;

public class DeviceHelperAndroid : DeviceHelperBase
{
    public DeviceHelperAndroid()
    {
    }
    UnityEngine.AndroidJavaObject GetUnityCurrentActivity()
    {
        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        return jo;
    }

    // Java상의 Context 객체를 갖는다.
    UnityEngine.AndroidJavaObject GetSystemService(string serviceName)
    {
        // The name is passed straight to Context.getSystemService on the current activity; this
        // class passes "activity" and "connectivity".
        return GetUnityCurrentActivity().Call<UnityEngine.AndroidJavaObject>("getSystemService", serviceName);
    }

    public override void MakeVibrate()
    {
    }
    public override string GetCountryCode()
    {
        string cc = string.Empty;
        UnityEngine.AndroidJavaClass JavaLocaleClass = new UnityEngine.AndroidJavaClass("java.util.Locale");
        // 기본지역, 언어 가져 오기.
        try
        {
            // Locale.getDefault().getCountry() gives the country of the default locale, such as
            // "KR" or "US", or an empty string when the locale has none; any exception is rethrown
            // to the caller.
            UnityEngine.AndroidJavaObject curCountryCode = JavaLocaleClass.CallStatic<UnityEngine.AndroidJavaObject>("getDefault");
            cc = curCountryCode.Call<string>("getCountry");
        }
        catch (Exception e)
        {
            throw e;
        }

        return cc;
    }

    public override int GetOSAPILevel()
    {
        int sdkVer = 0;
        // Reads the static int Build.VERSION.SDK_INT through raw JNI: FindClass takes the
        // slash-separated name with $ for the nested class, and "I" is the JNI signature for int.
        IntPtr buildVerClass = UnityEngine.AndroidJNI.FindClass("android/os/Build$VERSION");
        IntPtr SDK = UnityEngine.AndroidJNI.GetStaticFieldID(buildVerClass, "SDK_INT", "I");
        sdkVer = UnityEngine.AndroidJNI.GetStaticIntField(buildVerClass, SDK);

        return sdkVer;
    }

    public override int GetTotalFileStorageSizeMB()
    {
        UnityEngine.AndroidJavaObject jo = new UnityEngine.AndroidJavaObject("android.os.StatFs", UnityEngine.Application.persistentDataPath);
        // StatFs reports on the file system that holds persistentDataPath; both values are widened
        // to long before multiplying, so the product does not overflow int.
        long blockSize = jo.Call<int>("getBlockSize");
        long blocksize = jo.Call<int>("getBlockCount");
        long totalSpace = blocksize * blockSize;
        // Converts bytes to MB by dividing twice by 1024 and truncating, e.g. 4096-byte blocks ×
        // 7,864,320 blocks = 32,212,254,720 bytes → 30720 MB.
        return (int)(totalSpace / 1024f / 1024f);//MB
    }

    public override int GetAvailableStorageSizeMB()
    {
        UnityEngine.AndroidJavaObject jo = new UnityEngine.AndroidJavaObject("android.os.StatFs", UnityEngine.Application.persistentDataPath);
        long blockSize = jo.Call<int>("getBlockSize");
        // Same computation as GetTotalFileStorageSizeMB but counts only the blocks free for apps,
        // e.g. 4096 × 262,144 = 1,073,741,824 bytes → 1024 MB.
        long availableBlocks = jo.Call<int>("getAvailableBlocks");
        long availableSpace = availableBlocks * blockSize;
        return (int)(availableSpace / 1024f / 1024f);
    }

    public override long GetAvailableMemorySizeMB()
    {
        // 시스템 상의 사용 가능한 RAM 용량.
        long availMemory = 1024;

        UnityEngine.AndroidJavaObject activityManager = GetSystemService("activity");
        UnityEngine.AndroidJavaObject memoryInfo = new UnityEngine.AndroidJavaObject("android.app.ActivityManager$MemoryInfo");
        // getMemoryInfo fills the MemoryInfo object passed in rather than returning one, so its
        // fields are read from memoryInfo after this call.
        activityManager.Call("getMemoryInfo", memoryInfo);

        // availMem is in bytes and is converted to MB here; the 1024 starting value is always
        // overwritten.
        availMemory = memoryInfo.Get<long>("availMem") / 1024 / 1024;

        return availMemory;
    }

    public override long GetTotalMemorySizeMB()
    {
        // 기기에 있는 총 메모리.
        long totalMemory = 1024;

        UnityEngine.AndroidJavaObject activityManager = GetSystemService("activity");
        UnityEngine.AndroidJavaObject memoryInfo = new UnityEngine.AndroidJavaObject("android.app.ActivityManager$MemoryInfo");
        activityManager.Call("getMemoryInfo", memoryInfo);

        totalMemory = memoryInfo.Get<long>("totalMem") / 1024 / 1024;

        return totalMemory;
    }

    public enum eNetWorkConnectType
    {
        WIFI,
        MOBILE
    }

    /// <summary>
    /// Values 0 to 16 equal Android's TelephonyManager NETWORK_TYPE constants, so the int from
    /// NetworkInfo.getSubtype can be cast straight to this enum; a subtype with no named member
    /// still casts, to an unnamed value.
    /// </summary>
    public enum ePhoneNetType
    {
        /**
     * Current network is 1xRTT
     */
        NETWORK_TYPE_1xRTT = 7,
        /**
     * Current network is CDMA: Either IS95A or IS95B
     */
        NETWORK_TYPE_CDMA = 4,
        /**
     * Current network is EDGE
     */
        NETWORK_TYPE_EDGE = 2,
        /**
     * Current network is EVDO revision 0
     */
        NETWORK_TYPE_EVDO_0 = 5,
        /**
     * Current network is EVDO revision A
     */
        NETWORK_TYPE_EVDO_A = 6,
        /**
     * Current network is GPRS
     */
        NETWORK_TYPE_GPRS = 1,
        /**
     * Current network is HSDPA
     */
        NETWORK_TYPE_HSDPA = 8,
        /**
     * Current network is HSPA
     */
        NETWORK_TYPE_HSPA = 10,
        /**
     * Current network is HSUPA
     */
        NETWORK_TYPE_HSUPA = 9,
        /**
     * Current network is UMTS
     */
        NETWORK_TYPE_UMTS = 3,

        // Below are availble in SDK 7(2.1.x, ECLAIR) or higher.
        /**
     * Current network is EHRPD
     */
        NETWORK_TYPE_EHRPD = 14,
        /**
     * Current network is EVDO type b
     */
        NETWORK_TYPE_EVDO_B = 12,
        /**
     * Current network is HSPA+
     */
        NETWORK_TYPE_HSPAP = 15,
        /**
     * Current network is iDen
     */
        NETWORK_TYPE_IDEN = 11,
        /**
     * Current network is LTE
     */
        NETWORK_TYPE_LTE = 13,
        /**
     * Current network is GROUP_GSM
     */
        NETWORK_TYPE_GSM = 16,

        /**
     * Current network is unknown
     */
        NETWORK_TYPE_UNKNOWN = 0,

        NETWORK_TYPE_WIFI = 1000,
        NOT_CONNECTED = 2000
    }

    UnityEngine.AndroidJavaObject GetNetWorkInfo()
    {
        // getActiveNetworkInfo returns null when there is no active network, and each caller
        // checks for that before use.
        UnityEngine.AndroidJavaObject serviceInfo = GetSystemService("connectivity");
        return serviceInfo.Call<UnityEngine.AndroidJavaObject>("getActiveNetworkInfo");
    }

    public override bool IsWifiConnecting()
    {
        return IsNetWorkConnectedByType(eNetWorkConnectType.WIFI);
    }

    // 네트웍 연결상태.
    public bool IsNetWorkConnected()
    {
        try
        {
            UnityEngine.AndroidJavaObject workInfo = GetNetWorkInfo();
            if (workInfo == null)
                return false;
            if( workInfo != null && workInfo.Call<bool>("isConnected"))
                return true;
            else
                return false;
        }
        catch (System.Exception exception)
        {
            return false;
        }
    }

    // 네트웍 연결상태.
    bool IsNetWorkConnectedByType(eNetWorkConnectType checkType)
    {
        if (IsNetWorkConnected() == false)
            return false;

        try
        {
            UnityEngine.AndroidJavaObject workInfo = GetNetWorkInfo();
            if (workInfo == null)
                return false;

            if( workInfo != null && workInfo.Call<bool>("isConnected"))
            {
                UnityEngine.AndroidJavaObject serviceInfo = GetSystemService("connectivity");
                // WIFI (value 0) matches only a NETWORK_TYPE_WIFI state; MOBILE matches every
                // other connected state, e.g. a mobile network with subtype 13 gives
                // NETWORK_TYPE_LTE and so counts as MOBILE, as does NETWORK_TYPE_UNKNOWN.
                ePhoneNetType workState = GetNetWorkConnectInfo(serviceInfo, workInfo);

                // 모바일 혹은 WIFI 연결.
                return checkType == 0 ? workState == ePhoneNetType.NETWORK_TYPE_WIFI : workState != ePhoneNetType.NETWORK_TYPE_WIFI;
            }
            else
            {
                return false;
            }
        }
        catch (System.Exception exception)
        {
            return false;
        }
    }

    // NET WORK CONNECT INFO FOR WIFI, MOBILE(SUB TYPE 추가)
    ePhoneNetType GetNetWorkConnectInfo()
    {
        // Returns NOT_CONNECTED when no network is connected or a JNI call throws; otherwise
        // returns NETWORK_TYPE_WIFI or the mobile subtype.
        if (IsNetWorkConnected() == false)
            return ePhoneNetType.NOT_CONNECTED;

        try
        {
            UnityEngine.AndroidJavaObject workInfo = GetNetWorkInfo();
            if (workInfo == null)
                return ePhoneNetType.NOT_CONNECTED;
            if (workInfo != null && workInfo.Call<bool>("isConnected"))
            {
                UnityEngine.AndroidJavaObject serviceInfo = GetSystemService("connectivity");
                return GetNetWorkConnectInfo(serviceInfo, workInfo);
            }
            else
            {
                return ePhoneNetType.NOT_CONNECTED;
            }
        }
        catch (System.Exception exception)
        {
            return ePhoneNetType.NOT_CONNECTED;
        }
    }

    /// <summary>
    /// The second argument is the NetworkInfo, and its getType is compared with
    /// ConnectivityManager.TYPE_WIFI. A Wi-Fi type gives NETWORK_TYPE_WIFI whatever the subtype;
    /// any other type returns the cast subtype, e.g. type 0 with subtype 13 gives NETWORK_TYPE_LTE.
    /// </summary>
    ePhoneNetType GetNetWorkConnectInfo(UnityEngine.AndroidJavaObject connectivityManager, UnityEngine.AndroidJavaObject serviceInfo)
    {
        int subType = serviceInfo.Call<int>("getSubtype");
        int type = serviceInfo.Call<int>("getType");

        int wifiNetworkType = connectivityManager.GetStatic<int>("TYPE_WIFI");

        ePhoneNetType netType = (ePhoneNetType)subType;

        return (type == wifiNetworkType ? ePhoneNetType.NETWORK_TYPE_WIFI : netType);
    }

    public override void SetWifi()
    {
        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        // Caches the WifiManager in _manager; GetWifiLevel dereferences it, so this must be called
        // first.
        _manager = jo.Call<UnityEngine.AndroidJavaObject>("getSystemService", "wifi");
    }

    public override int GetWifiLevel()
    {
        UnityEngine.AndroidJavaObject info = _manager.Call<UnityEngine.AndroidJavaObject>("getConnectionInfo");
        int strength = info.Call<int>("getRssi");
        // The static WifiManager.calculateSignalLevel maps the RSSI in dBm onto MAX_LEVEL buckets
        // and returns a level from 0 to 4.
        return _manager.CallStatic<int>("calculateSignalLevel", strength, MAX_LEVEL);
    }

    UnityEngine.AndroidJavaObject _manager;
}
