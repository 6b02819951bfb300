/*
 * Sets up the guild lobby scene and keeps its content buttons' red alarms in step with server
 * data. Start clears leftover popups and back key handlers, records guild notices, builds the map
 * and camera, and requests lobby info before calling Show. Show runs the tutorial check, sets up
 * the button actions, top menu and music, and refreshes alarms. The bUpdateGuildTowerRedAlarm flag
 * is shared between the first lobby info request and later Show calls, so a refresh request is
 * sent only after the first response has arrived.
 */
using UnityEngine;
using Network;

public class GuildLobbyManager : UIMonoBehaviour
{
    public GameObject _touchMoveTarget;
    public GameObject _anchorMap;
    public CameraDirecter _cameraDirecter;
    public GuildLobbyScreenMove _touchScreenScroller;
    public GuildLobbyBtnAction _btnAction;

    GameObject _mapObject;
    // 로비 끝나고 갱신
    bool bUpdateGuildTowerRedAlarm = false;

    private void Start()
    {
        // Popups, the popup stack and back key handlers from the previous scene are cleared before
        // anything in the guild lobby is built.
        UIManager._Instance.ReleasePops();
        UIPopUpStack.AllClearPopUps();
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
        GuildHelper.IgnoreGuildJoinNotice(QueryData._Guild._guildInfo.guild_no);
        GuildHelper.SaveGuildWithDrawNotice(QueryData._Guild._guildInfo.name);
        CreateMap();
        // Tutorial 수정하면서 Excute_Tutorial 보다 먼저 호출되어야함
        SetLobbyInfo();
        // Show runs after SetLobbyInfo has been sent, so on the first pass its alarm refresh is
        // normally skipped because the flag is still false.
        Show();

        UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.GuildLobby, true);
    }

    public override void Show()
    {
        base.Show();
        Excute_Tutorial();
        this._btnAction.Setup();
        this._btnAction.InitContentType();

        UpdateGuildTowerRedAlarm();
        UIManager._Instance._TopMenu.SetBtnPopUpBackReplace(UIManager._Instance._TopMenu.BtnPopUpBack);
        UIManager._Instance._TopMenu.SetContentTitle(eBattleModeType.Guild_Enter);
        UIManager._Instance._TopMenu.SetBattleModeType(eBattleModeType.Guild_Enter);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_GuildLobby, 1.0f);
    }

    private void SetLobbyInfo()
    {
        // Resetting the flag before the request stops Show from sending a second lobby info
        // request before this one has answered.
        bUpdateGuildTowerRedAlarm = false;
        ServerControl._RealServer.GuildLobbyInfo((string onResult) =>
        {
            bUpdateGuildTowerRedAlarm = true;
            // UI 설정
            UIManager._Instance.SetupGuildLobbyModeUI();
            // Touch scrolling of the map is enabled only after the server answers, so the map
            // can't be dragged before the lobby UI is set up.
            _touchScreenScroller.SetActiveTouchScroll(true);
            SetGuildTowersRedAlarm();
        }, QueryData._Guild._guildInfo.guild_no);
    }

    // 타워 초기화 UI작업 있으니 다시 메세지 날리기
    private void UpdateGuildTowerRedAlarm()
    {
        // Does nothing until the first lobby info response has been handled.
        if (false == bUpdateGuildTowerRedAlarm) return;

        ServerControl._RealServer.GuildLobbyInfo((string onResult) =>
        {
            SetGuildTowersRedAlarm();
        }, QueryData._Guild._guildInfo.guild_no);
    }


    private void SetGuildTowersRedAlarm()
    {
        // Boss, survival and shop alarms are always cleared, while management, develop and temple
        // depend on notice counts or the temple upgrade check.
        SetGuildTowerBoss();
        SetGuildTowerSurvival();

        SetGuildManagement(); //길드 관리

        SetGuildDevelop(); //길드 개발
        SetGuildShopAlarm(); //길드 상점
        SetGuildTemple(); //길드 신전
    }

    private void SetGuildTowerBoss()
    {
        this._btnAction.SetRedAlarm(eBattleModeType.Guild_BossBattle, false);
    }

    private void SetGuildTowerSurvival()
    {
        this._btnAction.SetRedAlarm(eBattleModeType.Guild_Survival, false);
    }

    private void SetGuildManagement()
    {
        bool alarm = false;
        // Lights when there is at least one pending join request, for example a count of 2.
        if (true == QueryData._Guild._guildJoinRequestNoti.join_request_noti > 0)
             alarm = true;
        this._btnAction.SetRedAlarm(eBattleModeType.Guild_Station, alarm);
    }

    private void SetGuildDevelop()
    {
        bool alarm = false;
        if(QueryData._Guild._guildDonationRewardNoti.donation_reward_noti > 0)
            alarm = true;
        this._btnAction.SetRedAlarm(eBattleModeType.Guild_Develop, alarm);
    }

    private void SetGuildShopAlarm()
    {
        this._btnAction.SetRedAlarm(eBattleModeType.Guild_Shop, false);
    }

    private void SetGuildTemple()
    {
        var isActive = GuildHelper.CanGuildTempleUpgrade();
        this._btnAction.SetRedAlarm(eBattleModeType.Guild_Temple, isActive);
    }


    void CreateMap()
    {
        // The map is instantiated at most once per manager.
        if (null != _mapObject) return;

        _mapObject = BLUtils.CreateGameObjectWithParent(ConstValues.UIAtlas._atlasGuildLobby, ConstValues.UIAtlas._atlasGuildLobby, this._anchorMap);
        this.InitCamera();
    }

    void InitCamera()
    {
        this._cameraDirecter.SetGuildLobbyCamera();
        this._cameraDirecter.SetCameraTarget(this._touchMoveTarget);
        // The default and the current camera size are both set to 7, and the lerp zero point is
        // set last, after target and size.
        this._cameraDirecter.SetCamSizeDefault(7f);
        this._cameraDirecter.SetCameraSize(7f);
        this._cameraDirecter.SetLerpZeroPoint();
    }

    void OnDestroy()
    {
        // The guild roll-down menu belongs to UIManager, so this manager destroys it explicitly
        // when it is destroyed.
        if (null != UIManager._Instance._GuildRollDownMenu)
            UIManager._Instance._GuildRollDownMenu.DestorySelf();
    }

    void Exit()
    {
        UIManager._Instance.ReleaseAll();
        SceneLoader.LoadScene(eBLSceneName.main_lobby);
    }

    void Excute_Tutorial()
    {
        SingletonMono<TutorialManager>.Instance.CheckAndPlay_Tutorial(eBattleModeType.Guild_Enter);
        // Screen-moving state is cleared after the tutorial check.
        SingletonMono<TutorialManager>.Instance.IsScreenMoving = false;
    }
}
