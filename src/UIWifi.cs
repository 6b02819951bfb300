/*
 * Holds Wi-Fi level indicator objects. coUpdate polls WifiManager's level once per second,
 * endlessly, and passes it to SettingWifiLevel.
 */
using System.Collections;
using UnityEngine;

public class UIWifi : MonoBehaviour
{
    public GameObject[] _wifiLevel;

    public void SettingWifiLevel(int level)
    {

    }

    public void UpdateWifiState()
    {

    }

    IEnumerator coUpdate()
    {
        var delay = new WaitForSeconds(1f);

        while (true)
        {
            yield return delay;

            SettingWifiLevel(WifiManager.Instance.GetLevel());
        }
    }
}
