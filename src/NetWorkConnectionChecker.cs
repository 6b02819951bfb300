/*
 * Checks internet access before letting the caller go on. StartCheck stores the caller's callback
 * and classifies the current reachability. When the network is unusable, a confirm popup is shown,
 * and closing it starts a Ping. Update then polls that Ping each frame until it finishes or the
 * wait runs out. A finished ping reports success, and a timeout shows the popup again, so the
 * cycle repeats until a check succeeds. The callback is only ever invoked with true.
 */
using UnityEngine;
using System;

public class NetWorkConnectionChecker : SingletonScene<NetWorkConnectionChecker>
{
    /// <summary>
    /// Target of the retry ping, resolved through ServerHostConfig.Host.
    /// </summary>
    private string pingAddress = ServerHostConfig.Host("8.8.8.8");
    /// <summary>
    /// Seconds Update waits for the ping before treating the attempt as failed.
    /// </summary>
    private float waitingTime = 2.0f;
    private bool allowCarrierDataNetwork = true;
    private Ping ping;
    private float pingStartTime;
    private Action<bool> _internetAble = null;

    public void StartCheck(Action<bool> internetAble)
    {
        _internetAble = internetAble;

        NetworkReachability reachability = Application.internetReachability;
        // LAN counts as usable, carrier data counts as usable only when allowCarrierDataNetwork is
        // set, and NotReachable does not.
        bool carrierDataNetwork = reachability == NetworkReachability.ReachableViaLocalAreaNetwork ? true : (reachability == NetworkReachability.ReachableViaCarrierDataNetwork ? allowCarrierDataNetwork : false);

        if (carrierDataNetwork)
            InternetAvailable();
        else
            InternetIsNotAvailable();
    }

    private void StartPingCheck()
    {
        ping = new Ping(pingAddress);
        pingStartTime = Time.time;
    }

    public void Update()
    {
        // A null ping means no retry is in flight, so Update does nothing between checks.
        if (ping != null)
        {
            bool stopCheck = true;

            if (ping.isDone)
                InternetAvailable();
            else if (Time.time - pingStartTime < waitingTime)
                stopCheck = false;
            else
                InternetIsNotAvailable();

            if (stopCheck)
            {
                // Clearing the ping ends this attempt, so success or failure is handled once per
                // ping.
                ping = null;
            }
        }
    }

    private void InternetIsNotAvailable()
    {
        // 네트워크에 연결되어 있지 않으면 검증을 진행해선 안된다.
        BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Dialogue_Error_NetWork_Confirm"),
        (bool onClick) => {
            // The popup's only way forward is another check, so it starts a ping whatever the
            // button result.
            StartPingCheck();
            return;
        });
    }

    private void InternetAvailable()
    {
        if( _internetAble != null)
            _internetAble(true);

        Debug.Log("Internet is available! ;)");
    }
}
