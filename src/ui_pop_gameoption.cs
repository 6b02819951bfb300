/*
 * Tabbed user-info and options popup. _objArea holds one panel per eUserInfoTabType and _objTab
 * the matching tab toggles, both indexed by the enum's integer value. Setup selects own-data or
 * other-user mode and plays the lobby music. UpdateArea shows exactly one panel and fills it:
 * myinfo gets own or stored other-user data, and gamesetting loads its toggles. On Exit, BtnClose
 * saves the game-setting panel's options when that tab is the current one.
 */
using UnityEngine;

public class UI_Pop_GameOption : UIBaseModel
{
    public eUserInfoTabType ETabType
    {
        get { return _eTabType; }
    }
    public GameObject[] _objArea;
    public GameObject[] _objTab;
    public UISprite _sprStream;
    public System.Action _onCallBack;
    public eUserInfoTabType _eTabType;

    bool _IsOtherUserInfo;
    eUnitName _unitIdx;
    int _authID;
    int _level;
    int _teamLevel;
    int _starIdx;
    string _characName;

    //////////////////////////////////////////////////////////////////////////
    // call by BaseMode

    public override void Exit()
    {
        base.Exit();
        BtnClose();
    }

    /// <summary>
    /// The loop only matches the index equal to _eTabType, so it saves the current tab if that
    /// index lies inside _objArea. Any other value saves nothing.
    /// </summary>
    public void BtnClose()
    {
        for (int i = 0; i < _objArea.Length; ++i)
        {
            if (i == (int)_eTabType)
            {
                SaveOption((eUserInfoTabType)i);
                break;
            }
        }
    }
    public override void Create()
    {
        base.Create();
    }

    /// <summary>
    /// Only the gamesetting panel has anything to save; myinfo and gameinfo are no-ops.
    /// </summary>
    public void SaveOption(eUserInfoTabType eType)
    {
        switch (eType)
        {
            case eUserInfoTabType.myinfo:
                break;
            case eUserInfoTabType.gamesetting:
                ui_pop_gamesetting gameSetting = _objArea[(int)eType].GetComponent<ui_pop_gamesetting>();
                gameSetting.SaveOption();
                break;
            case eUserInfoTabType.gameinfo:
                break;
        }
    }

    // call by other popUp
    public void Setup(eUnitName unitIdx, int authID, int level, int teamLevel, int starIdx, string characName)
    {
        // Other-user mode: the values are kept for the myinfo panel. Unlike the parameterless
        // Setup, it does not load the stream sprite.
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby);

        _IsOtherUserInfo = true;
        _unitIdx = unitIdx;
        _authID = authID;
        _level = level;
        _teamLevel = teamLevel;
        _starIdx = starIdx;
        _characName = characName;
    }

    // init popUp
    public void Setup()
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby);

        // Own-data mode clears the other-user flag, so myinfo falls back to SetMyData even if
        // other-user values remain stored.
        _IsOtherUserInfo = false;

        LoadStreamSprite();
    }

    public void LoadStreamSprite()
    {
        BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasPvpMapSmallbg, _sprStream, "Img_SD_Bg", false);
    }

    /// <summary>
    /// Always resets to the myinfo tab, whatever tab was current.
    /// </summary>
    public void UpdateArea()
    {
        UpdateArea(eUserInfoTabType.myinfo);
    }

    public void SetCallBack(System.Action func)
    {
        _onCallBack = func;
    }

    /// <summary>
    /// Toggle callbacks fire for both check and uncheck. Acting only on the newly checked tab gives
    /// one UpdateArea per switch, and the same holds for the other Tab methods.
    /// </summary>
    public void TabMyInfoShow(bool inChecked)
    {
        if (inChecked == false)
            return;

        UpdateArea(eUserInfoTabType.myinfo);
    }

    public void TabGameSettingShow(bool inChecked)
    {
        if (inChecked == false)
            return;

        UpdateArea(eUserInfoTabType.gamesetting);
    }

    public override void RefreshUI()
    {
        // Re-fills whichever tab is current.
        UpdateArea(_eTabType);
    }

    public void TabGameInfoShow(bool inChecked)
    {
        if (inChecked == false)
            return;

        UpdateArea(eUserInfoTabType.gameinfo);
    }

    /// <summary>
    /// All non-null panels are hidden before the chosen one is shown. The chosen index must exist
    /// in _objArea and be non-null, because it is not null-checked.
    /// </summary>
    public void UpdateArea(eUserInfoTabType eType)
    {
        _eTabType = eType;

        for (int i = 0; i < _objArea.Length; ++i)
        {
            if (null != _objArea[i])
                _objArea[i].SetActive(false);
        }
        _objArea[(int)eType].SetActive(true);

        switch (eType)
        {
            case eUserInfoTabType.myinfo:
                ui_pop_myinfo tempMyInfo = _objArea[(int)eType].GetComponent<ui_pop_myinfo>();
                
                if (_IsOtherUserInfo)
                    tempMyInfo.SetOtherData(_unitIdx, _authID, _level, _teamLevel, _starIdx, _characName);
                else
                    tempMyInfo.SetMyData(this.gameObject);
                break;
            case eUserInfoTabType.gamesetting:
                ui_pop_gamesetting tempGameSetting = _objArea[(int)eType].GetComponent<ui_pop_gamesetting>();

                tempGameSetting.SetData();
                break;
            case eUserInfoTabType.gameinfo:
                break;
        }
    }

    /// <summary>
    /// Clearing startsActive on every tab and then setting only the chosen one makes that tab the
    /// initial toggle. With getNextPopup on the gameinfo tab, it also opens account linking right
    /// away.
    /// </summary>
    public void SetTapSelect(eUserInfoTabType eType, bool getNextPopup)
    {
        for (int i = 0; i < _objTab.Length; ++i)
        {
            _objTab[i].GetComponentInChildren<UIToggle>().startsActive = false;
        }
        UpdateArea(eType);
        _objTab[(int)eType].GetComponentInChildren<UIToggle>().startsActive = true;

        if (getNextPopup == false)
            return;

        switch (eType)
        {
            case eUserInfoTabType.myinfo:
                break;
            case eUserInfoTabType.gamesetting:
                break;
            case eUserInfoTabType.gameinfo:
                // do Account connect
                _objArea[(int)eType].GetComponent<ui_pop_gameinfo>().BtnConnecting();
                break;
        }
    }
}
