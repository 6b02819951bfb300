/*
 * Downloads a host list and picks the auth server address and port that match this platform,
 * market type and app version. GetHostInfo stores the finish callback, then either calls it at
 * once when the publisher does not use CDN host info, or starts GetFile on the publisher's
 * address. GetFile parses the response into _hostInfo, _AuthIP and _AuthPort, and
 * OnCompleteCreatePatchInfo chooses what happens next. An empty auth IP leads to an update dialog
 * that opens the marker-version market address and exits. A network error offers a retry, and
 * success runs the stored callback.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Networking;
using UnityEngine;


[Serializable]
public class HostInfo
{
    public string version;
    public string platform;
    public string markettype;
    public string address;
    public string port;
}
public class HostInfoManager : SingletonMono<HostInfoManager>
{
    public string _AuthIP = string.Empty;
    public string _AuthPort = string.Empty;

    /// <summary>
    /// Set by each parse in SetAuthIPwithPort and searched by FindHostInfo.
    /// </summary>
    public HostInfo[] _hostInfo;
    private string _address; //어드레스 정보 
    private ePatchState _processStatus;// 작업 진행중 여부

    /// <summary>
    /// Version key of the host entry whose address is opened as the market link when no auth IP was
    /// found.
    /// </summary>
    private readonly string _markUrlVersion = "0.0.0";

    private Action _onFinshAll;

    public void GetHostInfo(Action onFinsh)
    {
        _onFinshAll = onFinsh;

        if (Singleton<PublisherManager>._Instance.UseCDNHostInfo() == false)
        {
            onFinsh();
            return;
        }

        _address = Singleton<PublisherManager>._Instance.GetHostInfoFileAddress();
        StartCoroutine(GetFile(OnCompleteCreatePatchInfo));
    }

    IEnumerator GetFile(Action<ePatchState> patchStateCallback)
    {
        _processStatus = ePatchState.Processing;

        using (UnityWebRequest request = UnityWebRequest.Get(_address))
        {
            yield return request.SendWebRequest();

            if (request.isNetworkError)
            {
                patchStateCallback(ePatchState.Error);
            }
            else
            {
                // An HTTP error response is not checked here; its body is passed to
                // SetAuthIPwithPort like a normal one.
                if (request.isDone)
                {
                    SetAuthIPwithPort(request.downloadHandler.text);
                    patchStateCallback(ePatchState.Complete);
                }                
            }
        }
    }

    void OnCompleteCreatePatchInfo(ePatchState result)
    {
        _processStatus = result;

        if (_processStatus == ePatchState.Complete)
        {
            // An empty auth IP means no entry matched this app version. The dialog callback opens
            // the marker-version entry's address if one exists, and exits either way.
            if (string.IsNullOrEmpty(_AuthIP) == true)
            {
                var marketUrl = FindHostInfo(_markUrlVersion);

                BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Dialogue_NewVersion_Update"), DataString.GetUIString("Dialogue_Title_Update"),
                                                isYes =>
                                                {
                                                    if (marketUrl != null)
                                                        Application.OpenURL(marketUrl.address);
                                                    BLUtils.ExitProgrgram();
                                                });
            }
            else
            {
                _onFinshAll();
            }
        }
        else if (_processStatus == ePatchState.Error)
        {
            // Each confirm restarts GetFile with this same handler, so retries can repeat any
            // number of times.
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("ui_network_check_string"),
                isYes =>
                {
                    StartCoroutine(GetFile(OnCompleteCreatePatchInfo));
                });
        }
    }

    HostInfo FindHostInfo(string appVersion)
    {            
        string platform = Singleton<PlatformManager>._Instance.GetPlatform().ToString();
        string marketType = Singleton<PlatformManager>._Instance.GetMarketType().ToString();

        HostInfo hostInfo = null;
        // Returns the first entry whose platform, market type and version all equal the given
        // strings, or null when none does or _hostInfo is null.
        for (int i = 0; _hostInfo != null && i < _hostInfo.Length; i++)
        {
            if (_hostInfo[i].platform.Equals(platform) == true 
                  && _hostInfo[i].markettype.Equals(marketType) == true
                  && _hostInfo[i].version.Equals(appVersion) == true)
            {
                hostInfo = _hostInfo[i];
                break;
            }
        }

        return hostInfo;
    }

    private void SetAuthIPwithPort(string data)
    {
        _hostInfo = UnityJSonHelper.FromJson<HostInfo>(data);
        // An empty or unparsed list leaves _AuthIP and _AuthPort as they were.
        if (_hostInfo == null || _hostInfo.Length == 0)
            return;

        var findHostInfo = FindHostInfo(AppConfig.GetAppVersion());
        if(findHostInfo != null)
        {
            _AuthIP = findHostInfo.address;
            _AuthPort = findHostInfo.port;
        }
    }
}
