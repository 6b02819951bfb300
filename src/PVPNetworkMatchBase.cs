/*
 * Runs a PVP matchmaking network session. Setup stores the room-master flag and login callback,
 * registers the server callbacks, subscribes to connect events and connects to the login server. A
 * matching connect event then triggers login with the hero's auth index and the static caller
 * index. Each server callback is re-exposed as a public Action field that defaults to a no-op.
 * CloseNet logs out, unsubscribes, releases the network singleton and frees the Android back key.
 */
using System;
using DataTable;
using Model;
using PVP;
using UnityEngine;

public class PVPNetworkMatchBase
{
    public int _RoomMasterUID { get; set; }

    public bool _IsRoomMaster { get; set; }

    /// <summary>
    /// Static and shared by all instances. It is the second login argument, and PVPNetworkTeamMatch
    /// uses it when an invited player joins a team.
    /// </summary>
    public static long _CallUserAuthIndex { get; set; }

    /// <summary>
    /// The no-op defaults let server callbacks fire before a handler is assigned, without null
    /// checks.
    /// </summary>
    public Action _OnMoveLobby = () => { };
    public Action _OnLogOut = () => { };

    public Action<int> _OnMasterInfo = (o) => { };

    public Action<int> _OnRemoveUser = (o) => { };

    public Action<int> _OnReMatching = (o) => { };

    public Action _OnMapInfo = () => { };

    public Action<PlayerInfo> _OnTeamInfo = (o) => { };

    public Action<MapSettingInfo> _OnMapSettingInfo = (o) => { };

    /// <summary>
    /// Private. It is set only through Setup and invoked only when the login result is 0.
    /// </summary>
    Action _OnLogin = () => { };

    public virtual void Setup(Action onLogin, bool isRoomMaster)
    {
        // Stored before connecting, because later callbacks such as PVPNetworkTeamMatch.OnJoin
        // read it.
        _IsRoomMaster = isRoomMaster;
        _OnLogin = onLogin;
        ConnectPVPNetWorkWithLogin();
    }


    public virtual void OnCloseWaitingPopup()
    {
    }

    public virtual void OnMoveMatchMainLobby()
    {
    }

    public Model.Pvp_MapInfo GetMapInfo(eBattleModeType modeType)
    {
        // The mode must have at least one row, since index 0 is read without a check.
        var mapInfo = GameData.GetTable<DataTable.Pvp_MapInfo>().GetDataList((int)modeType);
        return mapInfo[0];
    }

    void ConnectPVPNetWorkWithLogin()
    {
        // Handlers are registered before the connect request is sent, so they are in place when
        // replies arrive.
        SetBaseCallbacks();
        SingletonMono<NetWorker>.Instance.AddConnectEvent(ConnectHandler);
        SingletonMono<NetWorker>.Instance.ConnectLoginServer();
    }

    void ConnectHandler(uint code, PVP.Communicator.SERVER_TYPE type)
    {
        // Only this code and server-type pair starts a login; every other connect event is
        // ignored.
        if (code == 131216u && type == PVP.Communicator.SERVER_TYPE.NONE)
        {
            SingletonMono<NetWorker>.Instance.Login((ulong)QueryData._HeroInfo.GetAuthIdx(), (ulong)_CallUserAuthIndex);
        }
    }

    public virtual void CloseNet()
    {
        SingletonMono<NetWorker>.Instance.Logout();
        // The same method group compares equal to the delegate added in
        // ConnectPVPNetWorkWithLogin, so that subscription is removed.
        SingletonMono<NetWorker>.Instance.RemoveConnectEvent(ConnectHandler);

        SingletonMono<NetWorker>.Release();

        SingletonMono<AndroidBackKeyManager>.Instance._HoldBackKey = false;
    }

    /// <summary>
    /// Virtual so subclasses can register more callbacks; PVPNetworkTeamMatch calls base first.
    /// </summary>
    public virtual void SetBaseCallbacks()
    {
        OnLogin();
        OnChangeMaster();
        OnLeaveUser();
        OnMasterInfo();
        OnMoveLobby();
        OnSnMapInfo();
        OnTeamInfo();
        OnMapSettingInfo();
    }

    void OnLogin()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnLogin, (object o) =>
        {
            int cmdResult = Convert.ToInt32(o);

            // Only a result of 0 reaches _OnLogin; other results are dropped without notice.
            if (cmdResult != 0)
            {
                return;
            }

            _OnLogin();
        });
    }

    void OnMoveLobby()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMoveMatchLobby, (object o) =>
        {
            _OnMoveLobby();
        });
    }

    void OnChangeMaster()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnChangeMaster, (object o) =>
        {
            // A master change and a master info message both report the master ID through the same
            // _OnMasterInfo action.
            MasterInfo masterInfo = (MasterInfo)o;
            _OnMasterInfo((int)masterInfo.masterID);
        });
    }

    void OnLeaveUser()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnRemoveUser, (object o) =>
        {
            LeaveUserInfo leaveUserInfo = (LeaveUserInfo)o;
            // The departed player is removed from NetWorker's list before listeners are told, so
            // handlers see the updated roster.
            SingletonMono<NetWorker>.Instance.RemovePlayerInfo(leaveUserInfo.uID);
            _OnRemoveUser((int)leaveUserInfo.uID);
        });
    }

    void OnSnMapInfo()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnSnMapInfo, (object o) =>
        {
            _OnMapInfo();
        });
    }

    void OnMasterInfo()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMasterInfo, (object o) =>
        {
            MasterInfo masterInfo = (MasterInfo)o;
            _OnMasterInfo((int)masterInfo.masterID);
        });
    }

    void OnTeamInfo()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnTeamInfo, (object o) =>
        {
            _OnTeamInfo((PlayerInfo)o);
        });
    }

    void OnMapSettingInfo()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMapSettingInfo, (object o) =>
        {
            MapSettingInfo mapSettingInfo = (MapSettingInfo)o;
            _OnMapSettingInfo(mapSettingInfo);
        });
    }
}
/// <summary>
/// Tag-match variant that sends its quick-matching request with the selected PvP mode, a 0 middle
/// argument and the selected map index.
/// </summary>
public class PVPNetworkTagMatch : PVPNetworkDeath
{
    protected override void CQ_QuickMatching()
    {
        SingletonMono<NetWorker>.Instance.CQ_QuickMatching((ushort)UIBattleInfoPvp._PvPModeIndex, 0, (uint)UIBattleInfoPvp._mapIndex);
    }
}
