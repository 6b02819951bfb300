using UnityEngine;

/// <summary>
/// Network strength for the wi-fi icon: 3 on a local network (wi-fi), 0 otherwise.
/// </summary>
public class WifiManager
{
    static WifiManager _instance;

    public static WifiManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new WifiManager();
            return _instance;
        }
    }

    public int GetLevel()
    {
        return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ? 3 : 0;
    }
}
