using UnityEngine;
#if !ENABLE_AB
using SimpleJSON;
#endif
using Common;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Purchasing;
using UnityEngine.Networking;
using ZeroFormatter;
using DataTypes;

public class CIManager : OrderByPlayTimeList
{
    #region 인스펙터 변수

    public      int           _targetFrameRate      = 60;      // 타겟 프레임 (plugin)
    public      int           _vSyncCount;                     // 타겟 프레임 (unity)

    public      int           _batteryTargetFrameRate  = 30;      // 저전력 타겟 프레임 (plugin)
    public      int           _batteryVSyncCount;                 // 저전력 타겟 프레임 (unity)

    public      int           _screenWidth          = 1280;    // 기본 해상도 X
    public      int           _screenheight         = 720;     // 기본 해상도 Y
    public      bool          _applyDefaultScreen   = true;    // 해상도를 기본으로 할 것인지 여부
    public      bool          _applySaveBatteryMode = true;    // 저전력 모드 사용 여부

    public      UILabel       _panhoLabel;

    #endregion 인스펙터 변수

    private     bool          _isEndCiPlay;


    #region Unity Function

    private void Start()
    {
        SingletonMono<XignCodeManager>.Instance.InitXignCode();

        _isEndCiPlay = false;

        Singleton<PlatformManager>._Instance.CreatePlatform();

        QueryData.ResetAllQueryData();
        
        //시작 비주얼 끝났을때
        Init(OnCiPlayFinsh);

        SetDefaultInit();

        if (CheckDeviceRAMAvailable() == false)
            return;

        SingletonMono<HostInfoManager>._Instance.GetHostInfo(() =>
        {
            Singleton<PublisherManager>._Instance.Setup();

            SetSDKs();
        });
    }

#endregion Unity Function

    #region 이 파일, 멤버 변수

    private string      _assetPanhoInfoFileUrl    { get { return string.Format("{0}/Panho.txt", Singleton<PublisherManager>._Instance.GetAssetBundlePatchURL()); } }

    #endregion 이 파일, 멤버 변수

    #region 이 파일 주요 함수

    public IEnumerator DownLoadPanHoInfo(System.Action<bool> onResult)
    {
        using (var wwwWebRequest = UnityWebRequest.Get(_assetPanhoInfoFileUrl))
        {
            yield return wwwWebRequest.SendWebRequest();
            if (wwwWebRequest.isNetworkError)
            {
                onResult.Invoke(false);
            }
            else
            {
                if (wwwWebRequest.isDone == true)
                {
                    if (wwwWebRequest.isHttpError == false)
                    {
                        Singleton<PublisherManager>._Instance._PanHoInfo = wwwWebRequest.downloadHandler.text;
                        if (_panhoLabel != null)
                        {
                            BLUtils.SetLabelText(_panhoLabel, Singleton<PublisherManager>._Instance._PanHoInfo);
                        }
                    }
                    onResult.Invoke(true);
                }
            }
        }
    }

    #endregion 이 파일 주요 함수

    private void SetSDKs()
    {
        SDKCreate();

        SDKInit();
    }

    private void SDKCreate()
    {
        SingletonMono<PushManager>._Instance.StartPushService(ePushServiceType.GoogleiOS);
        Singleton<SDKManager>._Instance.CreateSDK(eSDKTYPE.GF_SDK);

        Singleton<SDKManager>._Instance.SetInitSuccess(false);

        SingletonMono<BLAudioPlayer>.Instance.PreLoad();
    }

    private void SDKInit()
    {
        Singleton<SDKManager>._Instance.InitSDK((init) =>
        {
            Singleton<SDKManager>._Instance.SetGameEvent((int)g_Define.GAME_EVENT_TYPE.PATCH_HOST_INFO_REQUEST);

            Singleton<SDKManager>._Instance.GetHost((host) =>
            {
                if (IsSDKResultFail(host))
                {
                    return;
                }
                
                Singleton<SDKManager>._Instance.SetInitSuccess(true);                
                Singleton<SDKManager>._Instance.SetGameEvent((int)g_Define.GAME_EVENT_TYPE.PATCH_HOST_INFO_SUCCESS);
                Singleton<SDKManager>._Instance.SetHost();

                if (Singleton<SDKManager>._Instance.CheckHostStatus() == eHostStatus.Ok)
                {
                    StartCoroutine(MovePatchScene());
                }
                else
                {
                    Singleton<SDKManager>._Instance.ShowMaintenanceNotice();
                }
            });
        });
    }
    
    private void SetDefaultInit()
    {
        Singleton<PublisherManager>._Instance.CreatePublisher();

        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();

        SingletonMono<PVP.NetWorker>.Release();

        UIPopup.Instance.ReCreate();

        PlayerPrefsKey.InitDefaultPrefs();
        SetupResolution();
        SetupFrameRate();

        BLAudioPlayer._IsLoadedTutorial = false;
    }

    void SetupResolution()
    {
        BLUtils.SetupResolution(_screenWidth, _screenheight);
    }
    //-------------------------------------------------
    void SetupFrameRate()
    {
        // 기본 프레임 레이트
        // plugin
        BLUtils.SetFrameRateInfo(_targetFrameRate, _vSyncCount, _batteryTargetFrameRate, _batteryVSyncCount);
        BLUtils.SetupFrameRate(_targetFrameRate, _vSyncCount);
    }

    //-------------------------------------------------
    //최대공약수로 해상도 비율 구하기
    private void CalcRate(int width, int height, out int rateX, out int rateY)
    {
        int base_value = gcd_recursion(width, height);
        rateX = width / base_value;
        rateY = height / base_value;
    }
    private int gcd_recursion(int u, int v)
    {
        return v != 0 ? gcd_recursion(v, u % v) : u;
    }

    private void OnCiPlayFinsh()
    {
        _isEndCiPlay = true;
    }

    private IEnumerator MovePatchScene()
    {
        yield return new WaitForEndOfFrame();

        yield return new WaitUntil(() => _isEndCiPlay);
        SceneLoader.LoadScene(eBLSceneName.Patch);
    }

    private bool IsSDKResultFail(object result)
    {
        if (result.ToString().Equals("false"))
        {
            return true;
        }

        return false;
    }

    //램 체크
    public bool CheckDeviceRAMAvailable()
    {
        //램이 부족할 경우 게임 종료
        bool isUnder2G = ConstValues.Game.Normal._deviceMemoryLimitMB > SystemInfo.systemMemorySize;

        if (isUnder2G == true)
            isUnder2G = ConstValues.Game.Normal._deviceMemoryLimitMB > Singleton<DeviceHelper>._Instance.GetTotalMemorySizeMB();

        if (isUnder2G == true)
        {
            BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_Error, DataString.GetUIString("2G_Rem_Alarm"), DataString.GetUIString("common_pop_button_ok_button"),
                                            (click) =>
                                            {
                                                BLUtils.ExitProgrgram();
                                            });

            return false;
        }
        
        return true;
    }

}
