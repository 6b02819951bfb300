/*
 * Front for the active publisher's settings and for the locally saved publisher, auth, guest and
 * consolidation IDs. CreatePublisher must run before Setup or any member that reads
 * _currentPublisher. The update and URL getters also need SetupServerConfig first, since they read
 * the parsed server config. The ID properties read through GameServerChannelManager, which falls
 * back to this class's Load methods when channel data lacks a value. Saved values go through
 * BLUtils under keys made of a fixed suffix and either the login e-mail or an empty prefix.
 */
using System;
using UnityEngine;
using QueryForm;

public class PublisherManager : Singleton<PublisherManager>
{
    /// <summary>
    /// Null until CreatePublisher runs; the members below use it without checks.
    /// </summary>
    PublisherInfoBase _currentPublisher;

    public string _PanHoInfo
    {
        get { return _currentPublisher.PanhoInfo; }
        set { _currentPublisher.PanhoInfo = value; }
    }

    public string _PublisherID
    {
        get
        {
            return Singleton<GameServerChannelManager>._Instance.GetPublisherID();
        }
    }

    public long _AuthID
    {
        get
        {
            return Singleton<GameServerChannelManager>._Instance.GetAuthID();
        }
    }

    public string _GuestID
    {
        get
        {
            return Singleton<GameServerChannelManager>._Instance.GetGuestID();
        }
    }

    public int _ConsolidationLevel
    {
        get
        {
            return Singleton<GameServerChannelManager>._Instance.GetConsolidationLevel();
        }
    }

    public string _ConsolidationPublisherID
    {
        get
        {
            return Singleton<GameServerChannelManager>._Instance.GetConsolidationPublisherID();
        }
    }

    public string _ConsolidationGuestID
    {
        get
        {
            return Singleton<GameServerChannelManager>._Instance.GetConsolidationGuestID();
        }
    }

    public void CreatePublisher()
    {
        // Each call creates a PublicerInfoJaldaRex, replacing any earlier publisher along with its
        // parsed config.
        _currentPublisher = new PublicerInfoJaldaRex();
    }

    public void Setup()
    {
        _currentPublisher.Setup();
    }

    public string GetUserSaveKey()
    {
        // Example: publisher ID "p1" and auth_idx 7 give "p1_7". Hero member info must already be
        // loaded.
        return string.Format("{0}_{1}", _PublisherID, QueryData._HeroInfo._MemberInfo.auth_idx);
    }

    protected override void Init()
    {
        
    }

    public void SetupServerConfig(string data)
    {
        _currentPublisher.SetupServerConfig(data);
    }

    public ePublishSort GetPublisherSort()
    {
        return _currentPublisher._publishSort;
    }

    public string GetAuthServerAddress()
    {
        return _currentPublisher.GetAuthServerAddress();
    }

    public void SetSDKUserInfo(string data)
    {
        _currentPublisher.SetSDKUserInfo(data);
    }

    public void SetAddress(string ip, string port)
    {
        _currentPublisher.SetAddress(ip, port);
    }

    public eAppVersionAction GetServerAppversionAction()
    {
        string data = _currentPublisher.GetServerConfig().appversionaction;
        // The server sends the action as text: "1" forces an update, "2" offers one, and "0" or
        // any other value means none.
        switch (data)
        {
            case "0":
                return eAppVersionAction.none;
            case "1":
                return eAppVersionAction.forceUpdate;
            case "2":
                return eAppVersionAction.update;
        }

        return eAppVersionAction.none;
    }

    private bool IsSameAppVersion()
    {
        // Exact string match, so any difference, even in formatting, counts as a new version.
        return _currentPublisher.GetServerConfig().appversion.Equals(AppConfig.GetAppVersion());
    }

    public bool NeedAppForceUpdate()
    {
        // An action applies only when the local version differs, so a matching version ignores a
        // forceUpdate flag.
        return IsSameAppVersion() == false && GetServerAppversionAction() == eAppVersionAction.forceUpdate;
    }

    public bool NeedAppUpdate()
    {
        return IsSameAppVersion() == false && GetServerAppversionAction() == eAppVersionAction.update;
    }

    public string GetAppUpdateURL()
    {
        return _currentPublisher.GetServerConfig().down_url;
    }

    public string GetAssetBundlePatchURL()
    {
        return _currentPublisher.GetServerConfig().assetbundlepatchurl;
    }

    public string GetGameDataVersion()
    {
        return _currentPublisher.GetServerConfig().csv_version;
    }

    public string GetCSVDownLoadURL()
    {
        return _currentPublisher.GetServerConfig().csv_downloadurl;
    }

    public string GetHostInfoFileAddress()
    {
        return _currentPublisher.GetHostInfoFileAddress();
    }

    public bool UseCDNHostInfo()
    {
        return _currentPublisher.UseCDNHostInfo();
    }

    public void SaveAccountInfo()
    {
        // Both values are read through GameServerChannelManager, so channel data or earlier saves
        // must be present.
        SavePublisherID();
        SaveAuthID();
    }

    public void SaveAccountGuestInfo()
    {
        SaveGuestID();
    }

    public void SaveConsolidationInfo(int level)
    {
        SaveConsolidationLevel(level); 
    }

    public void SaveConsolidationPublisherIDInfo(string id)
    {
        SaveConsolidationPublisherID(id);
    }

    public void SaveConsolidationGuestIDInfo(string id)
    {
        SaveConsolidationGuestID(id);
    }

    string _saveFileName = "publisherId";
    private void SavePublisherID()
    {
        BLUtils.SaveUserDataAllPlayer(_PublisherID, GetSaveFileKey());
    }

    public string LoadPublisherID()
    {
        string savedPublisher = BLUtils.LoadUserDataAllPlayer(GetSaveFileKey());
        return savedPublisher != null ? savedPublisher : string.Empty;
    }

    public void ResetPublisherID(string id = "")
    {
        BLUtils.SaveUserDataAllPlayer(id, GetSaveFileKey());
    }

    private string GetSaveFileKey()
    {
        // Scoped by login e-mail: with _EMail "user" the key is "user_publisherId", so each
        // account keeps its own value.
        return string.Format("{0}_{1}", LoginPanel._EMail, _saveFileName);
    }

    public eCouponStatus GetCouponStatus()
    {
        // Casts the numeric server flag directly; a value with no matching enum member still
        // converts without error.
        return (eCouponStatus)_currentPublisher.GetServerConfig().coupon_onoff;
    }

    string _saveFileNameAuthID = "authID";
    private void SaveAuthID()
    {
        BLUtils.SaveUserDataAllPlayer(_AuthID.ToString(), GetSaveFileKeyAuthID());
    }

    public string LoadAuthID()
    {
        string savedPublisher = BLUtils.LoadUserDataAllPlayer(GetSaveFileKeyAuthID());
        return savedPublisher != null ? savedPublisher : string.Empty;
    }

    private string GetSaveFileKeyAuthID()
    {
        return string.Format("{0}_{1}", LoginPanel._EMail, _saveFileNameAuthID);
    }

    public PacketModel.ResetAccountInfo _resetAccountInfo;
    public void ResetAccountInfo(string data)
    {
        Parser.SetupData(data);
        _resetAccountInfo = Parser.GetResetAccountInfo();
    }


    string _saveFileNameGuestId = "guestId";
    public bool IsGuestUser { get; set; }

    public void SaveGuestID()
    {
        // An empty guest ID is never written, so an earlier saved ID survives; ResetGuestID is
        // what clears it.
        if (string.IsNullOrEmpty(_GuestID) == false)
        {
            BLUtils.SaveUserDataAllPlayer(_GuestID, GetGuestSaveFileKey());
            return;
        }
    }

    public string LoadGuestID()
    {
        string savedPublisher = BLUtils.LoadUserDataAllPlayer(GetGuestSaveFileKey());
        return savedPublisher != null ? savedPublisher : string.Empty;
    }

    public void ResetGuestID()
    {
        BLUtils.SaveUserDataAllPlayer(string.Empty, GetGuestSaveFileKey());
    }

    private string GetGuestSaveFileKey()
    {
        // The empty prefix makes the key "_guestId", which is not tied to the login e-mail.
        return string.Format("{0}_{1}", string.Empty, _saveFileNameGuestId);
    }


    string _saveFileNameConsolidationLevel = "consolidationLevel";
    public void SaveConsolidationLevel(int level)
    {
        // Stored as text; GetConsolidationLevel parses it back and reads an empty save as 0.
        BLUtils.SaveUserDataAllPlayer(level.ToString(), GetConsolidationLevelFileKey());
    }

    public string LoadConsolidationLevel()
    {
        string savedPublisher = BLUtils.LoadUserDataAllPlayer(GetConsolidationLevelFileKey());
        return savedPublisher != null ? savedPublisher : string.Empty;
    }

    public void ResetConsolidationLevel()
    {
        BLUtils.SaveUserDataAllPlayer(string.Empty, GetConsolidationLevelFileKey());
    }

    private string GetConsolidationLevelFileKey()
    {
        return string.Format("{0}_{1}", string.Empty, _saveFileNameConsolidationLevel);
    }

    string _saveFileNameConsolidationPublisherID = "consolidationPublisherID";
    public void SaveConsolidationPublisherID(string id)
    {
        BLUtils.SaveUserDataAllPlayer(id, GetConsolidationPublisherIDFileKey());
    }

    public string LoadConsolidationPublisherID()
    {
        string strPublisherID = BLUtils.LoadUserDataAllPlayer(GetConsolidationPublisherIDFileKey());
        return strPublisherID != null ? strPublisherID : string.Empty;
    }

    public void ResetConsolidationPublisherID()
    {
        BLUtils.SaveUserDataAllPlayer(string.Empty, GetConsolidationPublisherIDFileKey());
    }

    private string GetConsolidationPublisherIDFileKey()
    {
        // Like the other consolidation keys, this key is fixed and independent of the login
        // e-mail.
        return string.Format("{0}_{1}", string.Empty, _saveFileNameConsolidationPublisherID);
    }


    string _saveFileNameConsolidationGuestID = "consolidationGuestID";
    public void SaveConsolidationGuestID(string id)
    {
        BLUtils.SaveUserDataAllPlayer(id, GetConsolidationGuestIDFileKey());
    }

    public string LoadConsolidationGuestID()
    {
        string strGuestID = BLUtils.LoadUserDataAllPlayer(GetConsolidationGuestIDFileKey());
        return strGuestID != null ? strGuestID : string.Empty;
    }

    public void ResetConsolidationGuestID()
    {
        BLUtils.SaveUserDataAllPlayer(string.Empty, GetConsolidationGuestIDFileKey());
    }

    private string GetConsolidationGuestIDFileKey()
    {
        return string.Format("{0}_{1}", string.Empty, _saveFileNameConsolidationGuestID);
    }
}
