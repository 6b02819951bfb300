/*
 * Drives the top menu bar. It shows currencies through tween counters, switches groups of objects
 * on and off per eTopMenuStyle, sends buttons to store, mail, VIP and help popups, and runs a
 * stamina recovery countdown. ChangeTopMenuStyle is the main entry: unless onlySetStyle is set it
 * hides the lobbies and refreshes the menu, then picks a Set*Style helper that ends in SetStyle
 * and its lazily built dictionary. For stamina, CheckRefreshEndTime sets _endRefreshTime from the
 * server timestamp, and _coRemainTime counts toward it. OnEnable, OnDisable and OnApplicationPause
 * start, stop and resync the countdown, and the tooltip coroutines read the _refreshTime it
 * leaves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITopMenuController : UIBaseModel
{
    public UILabel _labelGoldCount;
    public UILabel _labelPaidItemCount;
    public UILabel _labelStminaCount;
    public UILabel _labelMaxStminaCount;
    public UILabel _labelContentTitle;
    // 캐릭터 정보
    public UILabel _label_name;
    public UILabel _label_TeamLevel;
    public UILabel _label_TeamLevelPer;
    public UILabel _label_contentsPoint;
    public UIProgressBar _teamLevelSlider;
    public UISprite _spr_contentsPointIcon;
    public UISprite _spr_teamLeaderFace;

    public UITweenScore tweenGold;
    public UITweenScore tweenJam;
    public UITweenScore tweentStmina;
    public UITweenScore tweenGachaTicketNormal;
    public UITweenScore tweenGachaTicketRare;
    public UITweenScore tweenGuildCoin;

    public GameObject _mailRedDotNoti;

    public GameObject _obj_resourceMenu;    //토탈 재화 메뉴

    public List<UIWidget> _anchorWidjet;
    public UILabel _vipLv;
    public GameObject _vipRewardAlarm;
    public GameObject _objBonusEvent;
    public GameObject _monthSubscription;
    public UILabel _monthRemainTime;

    private UIMainLobby _mainLobby;
    private UIPopMail _mailPopup;
    private eStoreCategory _curPointStoreCategory;
    private eBattleModeType _currentBattleMode;
    public bool _forceMoveStore = false;

    public System.Action _ReplaceBackButton;

    public List<GameObject> _allStyleElement;

    [System.Serializable]
    public struct MenuStyle
    {
        public List<GameObject> _target;
    }

    /// <summary>
    /// Each MenuStyle lists the objects switched on for one eTopMenuStyle. CreateStyle maps these
    /// fields to their enum keys.
    /// </summary>
    public MenuStyle _mainLobbyStyle;
    public MenuStyle _popupMenuStyle; // PopupStyle에 Customzie 되어 있는 옵젝
    public MenuStyle _nonResourcesStyle; // PopupStyle에 Customzie 되어 있는 옵젝
    public MenuStyle _battleStyle;
    public MenuStyle _nonChangeStyle; //PopupStyle에 Customize옵젝도 않보여야 하는 옵젝
    public MenuStyle _gachaShopStyle;
    public MenuStyle _contentsPointStyle;
    public MenuStyle _contentsPointStyleWithDontMoveContetStyle;
    public MenuStyle _nonHelpInfoStyle;
    public MenuStyle _nonBackButtonStyle;
    public MenuStyle _guildPopupMenuStyle;
    public MenuStyle _gachaSummonStyle;
    public MenuStyle _backButtonOnlyStyle;
    public MenuStyle _guildLobbyStyle;
    public MenuStyle _backWithContentInfoOnlyStyle;

    /// <summary>
    /// Filled by CreateStyle on the first SetStyle call. VipInfo reuses _mainLobbyStyle, and Shop
    /// has no entry, so SetStyle must only receive keys added there.
    /// </summary>
    private Dictionary<eTopMenuStyle, MenuStyle> _styleDic = new Dictionary<eTopMenuStyle, MenuStyle>();
    private eTopMenuStyle _currentTopMenuStyle;

    public eTopMenuStyle GetCurrentTopMenuStyle
    {
        get { return _currentTopMenuStyle; }
    }

    private int _stamina;
    /// <summary>
    /// On a change, CheckStaminaRefreshTime runs before the field is updated; it reads stamina from
    /// the member info in QueryData, not from this field. The max label is refreshed on every set,
    /// even when the value is unchanged.
    /// </summary>
    public int _Stamina
    {
        set 
        {
            if (_stamina != value)
            {
                CheckStaminaRefreshTime();
                _stamina = value;
                tweentStmina.StartCounter(_stamina);
            }


            if (_labelMaxStminaCount != null)
            {
                _labelMaxStminaCount.text = GetMaxStmina().ToString();
            }
        }
        get { return _stamina; }
    }

    private long _gold;
    /// <summary>
    /// Like the other currency setters, it starts the tween only when the value differs, so
    /// repeated UIUpdate calls with the same numbers do not restart the counters.
    /// </summary>
    public long _Gold
    {
        set 
        {
            if (_gold != value)
            {
                _gold = value;
                tweenGold.StartCounter(_gold);
            }
        }
        get { return _gold; }
    }

    private int _gem;
    public int _Gem
    {
        set
        {
            if (_gem != value)
            {
                _gem = value;
                tweenJam.StartCounter(_gem);
            }
        }
        get { return _gem; }
    }

    private int _gachaTicketNormal;
    public int _GachaTicketNormal
    {
        set
        {
            if (_gachaTicketNormal != value)
            {
                _gachaTicketNormal = value;
                tweenGachaTicketNormal.StartCounter(_gachaTicketNormal);
            }
        }
        get { return _gachaTicketNormal; }
    }

    private int _gachaTicketRare;
    public int _GachaTicketRare
    {
        set
        {
            if (_gachaTicketRare != value)
            {
                _gachaTicketRare = value;
                tweenGachaTicketRare.StartCounter(_gachaTicketRare);
            }
        }
        get { return _gachaTicketRare; }
    }

    
    private int _guildCoin;
    public int _GuildCoin
    {
        set
        {
            if (_guildCoin != value)
            {
                _guildCoin = value;
                tweenGuildCoin.StartCounter(_guildCoin);
            }
        }
        get { return _guildCoin; }
    }


    /// <summary>
    /// When a popup is stacked, the mode comes from the top popup's model, so BtnHelp and the rune
    /// check in CheckBattleModeType see the popup's mode rather than this menu's.
    /// </summary>
    public override eBattleModeType GetBattleModeType()
    {
        if (UIPopUpStack.GetCurrent() != null)
        {
            return UIPopUpStack.GetCurrent()._targetModel.GetBattleModeType();
        }

        return base.GetBattleModeType();
    }

    /// <summary>
    /// _refreshTime is the time left until full stamina and is zero when no countdown runs.
    /// _endRefreshTime at DateTime.MinValue means no end time has been computed yet.
    /// </summary>
    private System.TimeSpan _refreshTime = new System.TimeSpan();
    private System.DateTime _endRefreshTime = System.DateTime.MinValue;
    public double _RefreshTotalTime
    {
        get { return _refreshTime.TotalSeconds; }
    }

    /// <summary>
    /// Two-digit hours, minutes and seconds; for example, 1 h 5 min 3 s formats as "01:05:03".
    /// </summary>
    private readonly string _strRefreshFormat = "{0:D2}:{1:D2}:{2:D2}";
    private readonly string _strStaminaFormat = "{0} / {1}";

    //Stamina 갱신시간 처리때문에 OnEnable, OnDisable 여기서 처리 
    private void OnEnable()
    {
        // Nothing starts for a member at level 0. The end time is only computed when it is still
        // MinValue, which OnDisable restores, so a re-enable recomputes it.
        if (QueryData._HeroInfo._MemberInfo.level != 0)
        {            
            if (CanRunRemainTimer())
            {
                if (_endRefreshTime == System.DateTime.MinValue)
                {
                    CheckRefreshEndTime();
                }
                // The stop before the start keeps a single countdown running. The coroutine is
                // started by name so it can be stopped by name.
                StopCoroutine("_coRemainTime");
                StartCoroutine("_coRemainTime");
            }
        }            
    }

    private void OnDisable()
    {
        StopCoroutine("_coRemainTime");
        _refreshTime = new System.TimeSpan();
        _endRefreshTime = System.DateTime.MinValue;
    }

    private int GetMaxStmina()
    {
        // Max stamina is the team level's token max plus the VIP level's bonus; for example, 60 +
        // 10 = 70.
        int baseTokenMax = GameData.GetTable<DataTable.ExpTeam>().GetData(QueryData._HeroInfo._MemberInfo.level).Stamina_Token_Max;
        int vipOption = GameData.GetTable<DataTable.Vip>().GetData(QueryData._HeroInfo.GetVipLevel())._data.Daily_Meat_Max_Value;
        return baseTokenMax + vipOption;
    }

    public bool IsLessMaxStmina()
    {
        return (_Stamina < GetMaxStmina());
    }

    public int GetFullStminaLessCount()
    {
        // Clamped at zero: a stamina of 75 against a max of 70 gives 0, not -5.
        return Mathf.Max((GetMaxStmina() - _Stamina), 0);
    }

    /// <summary>
    /// 팝업관련만 처리가능 - UIManager, UIQueryHelper
    /// </summary>
    public void CanNotMoveToMainLobby()
    {
        // Clears every popup and the back key state. It loads the main lobby scene only when that
        // scene is not already the target. Otherwise it only restyles with onlySetStyle, so the
        // lobbies stay visible and UpdateTopMenu is skipped.
        UIPopUpStack.AllClearPopUps();
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();

        if (SingletonMono<SceneLoader>.Instance.GetTargetScene() != eBLSceneName.main_lobby)
        {
            SceneLoader.LoadScene(eBLSceneName.main_lobby);
        }
        else
        {
            ChangeTopMenuStyle(eTopMenuStyle.MainLobby, true);
        }
    }

    public void CanNotMoveToGuildLobby()
    {
        // Same flow as CanNotMoveToMainLobby, for the guild lobby scene and style.
        UIPopUpStack.AllClearPopUps();
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();

        if (SingletonMono<SceneLoader>.Instance.GetTargetScene() != eBLSceneName.guild_lobby)
        {
            SceneLoader.LoadScene(eBLSceneName.guild_lobby);
        }
        else
        {
            ChangeTopMenuStyle(eTopMenuStyle.GuildLobby, true);
        }
    }

	
    public void IsActiveMailRedDotNoti(bool isActive)
    {
        _mailRedDotNoti.SetActive(isActive);
    }
    private void CreateStyle()
    {
        _styleDic.Clear();
        _styleDic.Add(eTopMenuStyle.MainLobby ,_mainLobbyStyle);
        _styleDic.Add(eTopMenuStyle.PopupMenu, _popupMenuStyle);
        _styleDic.Add(eTopMenuStyle.NonResources, _nonResourcesStyle);
        _styleDic.Add(eTopMenuStyle.Battle, _battleStyle);
        _styleDic.Add(eTopMenuStyle.NonChange, _nonChangeStyle);
        _styleDic.Add(eTopMenuStyle.GachaShop, _gachaShopStyle);
        _styleDic.Add(eTopMenuStyle.ContentsPoint, _contentsPointStyle);
        _styleDic.Add(eTopMenuStyle.ContentsPointWtihDisableMoveContet, _contentsPointStyleWithDontMoveContetStyle);
        _styleDic.Add(eTopMenuStyle.NonHelpInfo, _nonHelpInfoStyle);
        _styleDic.Add(eTopMenuStyle.NonBackButton, _nonBackButtonStyle);
        _styleDic.Add(eTopMenuStyle.GuildPopupMenu, _guildPopupMenuStyle);
        _styleDic.Add(eTopMenuStyle.GachaSummon, _gachaSummonStyle);
        _styleDic.Add(eTopMenuStyle.BackButtonOnly, _backButtonOnlyStyle);
        _styleDic.Add(eTopMenuStyle.GuildLobby, _guildLobbyStyle);       
        _styleDic.Add(eTopMenuStyle.VipInfo, _mainLobbyStyle);
        _styleDic.Add(eTopMenuStyle.BackWithContentInfoOnlyStyle, _backWithContentInfoOnlyStyle);
    }

    private void SetStyle(eTopMenuStyle style)
    {
        // 현재 활성화 상태를 전부 비활성화 시킴. 개별 예외처리가 힘들어
        _allStyleElement.ForEach(o => o.SetActive(false));

        if (_styleDic == null || _styleDic.Count == 0)
        {
            CreateStyle();
        }

        // The dictionary indexer throws for a key that CreateStyle never added.
        MenuStyle menu = _styleDic[style];
        if (menu._target != null)
        {
            
            _styleDic[style]._target.ForEach(o => o.SetActive(true));
        }
    }

    private void SetMainLobbyStyle(eTopMenuStyle style)
    {
        // The main lobby is shown first, then the bar is activated and styled, the player info is
        // filled in, and finally the roll-down menu gets its lobby layout.
        UIManager._Instance.ShowMainLobby();
        gameObject.SetActive(true);
        SetStyle(style);
        SetPlayerInfo();
        UIManager._Instance.SetRollDownMenuMainLobbyStyle();
    }

    private void SetGuildLobbyStyle(eTopMenuStyle style)
    {
        UIManager._Instance.ShowGuildLobby();
        gameObject.SetActive(true);
        SetStyle(style);
        UIManager._Instance.SetRollDownMenuGuildLobbyStyle();
    }


    private void SetActiveTopMenuWithRollDownPopupStyle()
    {
        gameObject.SetActive(true);
        SetRollDownMenuPopupStyle();
    }
    
    /// <summary>
    /// The battle style hides the whole bar without changing the roll-down menus. The gacha summon
    /// style also hides the bar, but switches both roll-down menus to popup style.
    /// </summary>
    private void SetPopupBattleStyle()
    {
        gameObject.SetActive(false);
    }

    private void SetPopupGachaSummonStyle()
    {
        gameObject.SetActive(false);
        SetRollDownMenuPopupStyle();
    }

    private void SetRollDownMenuPopupStyle()
    {
        // Each roll-down menu is restyled only if it exists; either one may be null.
        if (UIManager._Instance._MainLobbyRollDownMenu != null)
        {
            UIManager._Instance._MainLobbyRollDownMenu.SetPopupStyle();
        }

        if (UIManager._Instance._GuildRollDownMenu != null)
        {
            UIManager._Instance._GuildRollDownMenu.SetPopupStyle();
        }        
    }

    public void SetContentPoint(eItem_Type_Idx idx, int point)
    {
        // Only Pvp_Point and Arena_Point set the category. Any other item type keeps the previous
        // category, which also picks the store that BtnMoveContentsStore opens.
        switch(idx)
        {
            case eItem_Type_Idx.Pvp_Point :
                _curPointStoreCategory = eStoreCategory.Veterans_Shop;
                break;

            case eItem_Type_Idx.Arena_Point :
                _curPointStoreCategory = eStoreCategory.Arena_Shop;
                break;
            
        }


        _spr_contentsPointIcon.spriteName = BLUtils.GetContentsPointSprite(_curPointStoreCategory);
        BLUtils.SetLabelText(_label_contentsPoint,BLUtils.SetCommaString(point));
    }

    public void ChangeTopMenuStyle(eTopMenuStyle style, bool onlySetStyle = false)
    {
        // Unless onlySetStyle is set, NonResources and VipInfo leave both lobbies visible and
        // every other style hides them. The top menu refresh is skipped while the tutorial asks
        // for no top menu update.
        if ( ! onlySetStyle )
        {
            switch(style)
            {
                case eTopMenuStyle.NonResources :
                case eTopMenuStyle.VipInfo:
                    break;
                default :
                    UIManager._Instance.HideMainLobby();
                    UIManager._Instance.HideGuildLobby();
                    break;
            }

            if(!SingletonMono<TutorialManager>.Instance.IsNonTopMenuUpdate())
                UIManager._Instance.UpdateTopMenu();
        }

        switch(style)
        {
            case eTopMenuStyle.MainLobby :
                SetMainLobbyStyle(style);
                SetMonthlyRemainTime();
                
                break;

            case eTopMenuStyle.GuildLobby :
                SetGuildLobbyStyle(style);
                break;

            case eTopMenuStyle.Battle :
                SetPopupBattleStyle();                
                break;
            
            case eTopMenuStyle.GachaSummon :
                SetPopupGachaSummonStyle();
                break;

            case eTopMenuStyle.PopupMenu :
            case eTopMenuStyle.NonResources :
            case eTopMenuStyle.GachaShop :
            case eTopMenuStyle.ContentsPoint :
            case eTopMenuStyle.NonHelpInfo :
            case eTopMenuStyle.NonBackButton :
            case eTopMenuStyle.GuildPopupMenu :
            case eTopMenuStyle.BackButtonOnly:
            case eTopMenuStyle.VipInfo:
            case eTopMenuStyle.BackWithContentInfoOnlyStyle:
            case eTopMenuStyle.ContentsPointWtihDisableMoveContet:
                SetActiveTopMenuWithRollDownPopupStyle();
                SetStyle(style);
                break;

            // Shop has no dictionary entry. It uses the PopupMenu layout and also shows the
            // monthly subscription time.
            case eTopMenuStyle.Shop:
                SetActiveTopMenuWithRollDownPopupStyle();
                SetStyle(eTopMenuStyle.PopupMenu);
                SetMonthlyRemainTime();
                break;
        }

        // Recorded after the style is applied. The chat window is then turned on or off according
        // to whether this style uses chat in the target scene.
        _currentTopMenuStyle = style;

        UIManager._Instance.ChattingActvice(UIManager._Instance.IsChatSystemUse(style)
                                                ,SingletonMono<SceneLoader>.Instance.GetTargetScene()
                                                , eBLChatTargetAnchor.None);
    }

    public void SetPlayerInfo()
    {
        var expTableManager = GameData.GetTable<DataTable.ExpTeam>();
        // Progress is measured within the current level. For example, a level threshold of 100, a
        // next threshold of 300 and an exp of 250 give needExp 150 and maxExp 200, so per is 0.75
        // and the label reads "(75%)". A maxExp of 0 gives 0.
        Model.Team_Exp_Info crtLevelTable = expTableManager.GetData(QueryData._HeroInfo._MemberInfo.level + 1);
        Model.Team_Exp_Info prvLevelTable = expTableManager.GetData(QueryData._HeroInfo._MemberInfo.level);

        int needExp = QueryData._HeroInfo._MemberInfo.exp - prvLevelTable.Team_Exp;
        int maxExp = crtLevelTable.Team_Exp - prvLevelTable.Team_Exp;
        float per = (0 != maxExp) ? needExp / (float)maxExp : 0.0f;

        _label_name.text = QueryData._HeroInfo._MemberInfo.nickname;
        _label_TeamLevel.text = QueryData._HeroInfo._MemberInfo.level.ToString();
        _label_TeamLevelPer.text = string.Format("({0}%)",(int)(per*100));
        _teamLevelSlider.value = per;
        _vipLv.text = QueryData._HeroInfo.GetVipLevel().ToString();
        _vipRewardAlarm.SetActive(QueryData._Vip.IsExistReward());


        if (_spr_teamLeaderFace != null)
        {
            int cur_idx = QueryData._HeroInfo._MemberInfo.delegate_hero_idx; 
            // The leader's unit name, title-cased, builds an icon name of the form
            // hero_icon_<Name>_1.
            eUnitName name = GameData.GetTable<DataTable.Stats>().GetData(cur_idx).Unit_Idx;
            
            string filterName = BLUtils.ToTitleCase(name.ToString());
            string spriteName = string.Format("hero_icon_{0}_{1}", filterName, 1);

            BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroIcon
                , _spr_teamLeaderFace
                , spriteName
                , true);
        }

    }

    private void SetMonthlyRemainTime()
    {
        // Without the remaining-time label, nothing changes, and the subscription object stays as
        // it was.
        if (null == _monthRemainTime)
            return;

        BLUtils.SetGameObjectActive(_monthSubscription, true);

        int monthlyTimeInfo = QueryData._HeroInfo.GetMonthlyTimeInfo();
        // A value of 0 shows the buy-button text; any other value shows the remaining subscription
        // time.
        if (monthlyTimeInfo == 0)
        {
            _monthRemainTime.text = DataString.GetUIString("month_package_buy_btn");
            return;
        }
        _monthRemainTime.text = BLUtils.GetMonthlyTimeText();
    }
   
    public void BtnBack()
    {
        // When set, _ReplaceBackButton takes the place of the normal back key handling entirely.
        if (_ReplaceBackButton != null)
        {
            _ReplaceBackButton();
            return;
        }

        SingletonMono<AndroidBackKeyManager>.Instance.CurrentBackKey();
    }
    
    public void BtnMyInfo()
    {
        // The options popup opens only when no tutorial is playing, the chat is not full-screen,
        // no top popup is showing, and popup touch events are allowed.
        if (SingletonMono<TutorialManager>.Instance.IsPlaying())
            return;

        if (UIManager._Instance.IsChatWindowStyleFull())
            return;

        if (UIManager._Instance.IsShowTopPopUp())
            return;

        if (UIManager._Instance.IsShowPopUpTouchPressEvent() == false)
            return;

        UIManager._Instance.CreateUI(eUIPopUpContent.GameOption);
    }
    
    public void BtnVIP()
    {
        // The VIP popup is created only in the VipInfo response callback, so it opens with the
        // fresh data.
        Network.ServerControl._RealServer.VipInfo((string result) =>
        {
            UIManager._Instance.CreateUI(eUIPopUpContent.VIP);
        });
    }

    public void BtneMonthSubscription()
    {
        UIManager._Instance.CreateMonthSubscription();
    }
    /// <summary>
    /// 상점 이동
    /// </summary>
    public void BtnMoveContentsStore()
    {
        switch (_curPointStoreCategory)
        {
            case eStoreCategory.Veterans_Shop:
                Network.ServerControl._RealServer.RuneInfo((string result) =>
                {
                    // The slate shop receives this menu's Hide as its callback.
                    UIManager._Instance.CreateSlateShop(Hide);
                });
                break;

            case eStoreCategory.Arena_Shop:
                Network.ServerControl._RealServer.ShopDefaultList(eStoreCategory.Arena_Shop.ToIntValue(), (string result) =>
                {
                    // _forceMoveStore stays true while the arena store popup is open, so
                    // SetupMainLobbyTopMenu does nothing in that time. The popup's close callback
                    // clears it.
                    _forceMoveStore = true;
                    UIManager._Instance.CreateStorePopup(eStoreType.Contents, eStoreCategory.Arena_Shop, () => { _forceMoveStore = false; });
                });
                
                break;
        }
    }

    /// <summary>
    /// 현재 재화 추가
    /// </summary>
    public void BtnAddGold()
    {
        MoveContents(eStoreCategory.Gold);
    }

    private void MoveContents(eStoreCategory category)
    {
        // The store request is passed as a deferred action, so on the rune screen it runs only
        // after any unsaved-slate warning.
        CheckBattleModeType(() => CreateStorePopup(category), category);
    }
    
    public void BtnAddPaidItem()
    {
        MoveContents(eStoreCategory.Cash);
    }

    public void BtnAddStmina()
    {
        MoveContents(eStoreCategory.Stamina);
    }

    public void BtnMail()
    {
        CheckBattleModeType(CreateMailPopup ,eStoreCategory.Cash);      
    }

    public void BtnHelp()
    {
        UIManager._Instance.CreateHelpPopup(GetBattleModeType());
    }


    private void CreateStorePopup(eStoreCategory category)
    {
        // Cash loads the charge list, and every other category loads the default list for its
        // integer value. Both open the charge-type store once the response arrives.
        if (category == eStoreCategory.Cash)
        {
            Network.ServerControl._RealServer.ShopChargeList((string result) =>
            {
                CreateStorePopupCallBack(category);
            });
        }
        else
        {
            Network.ServerControl._RealServer.ShopDefaultList(category.ToIntValue(), (string result) =>
            {
                CreateStorePopupCallBack(category);
            });
        }       
    }

    private void CreateStorePopupCallBack(eStoreCategory category)
    {
        UIManager._Instance.CreateStorePopup(eStoreType.Charge, category, () => {  });
    }

    /// <summary>
    /// Mail Popup 스택 체크 저장 하지 않음
    /// </summary>
    private void CreateMailPopup() 
    {
        // Works as a toggle. With no mail popup showing, it fetches mail page 0, marks the highest
        // mail number as read (the red dot clears on that response), creates the popup and hides
        // the previous backed-up popup. With the popup already showing, it acts as Back.
        if (_mailPopup == null || _mailPopup.gameObject.activeInHierarchy == false)
        {
            Network.ServerControl._RealServer.GetMailList(0, (mailListResult) =>
                {
                    long sn = QueryData._MailInfo.FindHighMailNo();
                    // A number of 0 or below skips the read request, so the red dot is left as it
                    // is.
                    if (sn > 0)
                    {
                        Network.ServerControl._RealServer.MailRead(
                            sn
                            , (mailreadResult) =>
                            {
                                IsActiveMailRedDotNoti(false);
                            });
                    }

                    _mailPopup = UIManager._Instance.CreateMailPopup();
                    SetPrvPopUpActive(false);
                });
        }
        else
        {
            BtnBack();
        }        
    }

    private void CheckBattleModeType(System.Action onFinish, eStoreCategory category)
    {
        // On the rune screen with slate changes, the action runs only after the save warning.
        // Unchanged slates run it at once.
        if (IsBattleModeType(eBattleModeType.Rune_Main))
        {
            SlateArrangeMent slateMent = FindObjectOfType<SlateArrangeMent>();
            if (slateMent.IsSlateChanged())
            {
                slateMent.CreateSaveSlateWarning(slateMent._currentSlateTab, () => onFinish());
            }
            else
            {
                onFinish();
            }
        }
        else
        {
            onFinish();
        }
    }

    private void SetPrvPopUpActive(bool isActive)
    {
        // The new-mail count is reset here on every call, before the backed-up popup is shown or
        // hidden.
        QueryData._MailInfo.ResetNewMailCount();

        UIPopUpStack.StackData backupPop = UIPopUpStack.GetPrvBackupPop();
        if (backupPop != null && backupPop._targetModel != null)
        {
            backupPop._targetModel.gameObject.SetActive(isActive);
        }
    }

    //value -> MemberInfo 에 있는 전부를 다 표준할 수는 없어서 일단 Tween하는 부분만 데이터 넘길수 있게 처리.
    public void UIUpdate(PacketModel.MemberInfo memberInfo)
    {
        // Only the tweened values are taken from the packet. The gacha ticket counts come from the
        // gacha query data instead.
        _Gold = memberInfo.gold;
        _Gem = memberInfo.gem;
        _Stamina = memberInfo.stamina;
        _GachaTicketNormal = QueryData._Gacha.HaveTicketCount(eGachaType.Normal);
        _GachaTicketRare = QueryData._Gacha.HaveTicketCount(eGachaType.Rare);
        _GuildCoin = memberInfo.guild_coin;
    }

    public void SetupMainLobbyTopMenu()
    {
        // Skipped entirely while the arena store opened from the content-point button is still
        // showing.
        if (_forceMoveStore)
        {
            return;
        }

        gameObject.SetActive(true);

        // Each widget is anchored to the UI camera before the style and currencies are applied.
        _anchorWidjet.ForEach(obj => {
            BLUtils.SetUIWidjetAnchor(obj, UIManager._Instance._UICamera.gameObject);
        });
        // Passing onlySetStyle avoids hiding the lobbies and avoids a recursive top menu refresh
        // during setup.
        ChangeTopMenuStyle(eTopMenuStyle.MainLobby, true);

        //재화의 최초 셋팅
        UIUpdate(QueryData._HeroInfo._MemberInfo);
    }

    public void SetContentTitileName(eBattleModeType type)
    {
        if (type == eBattleModeType.None)
        {
            return;
        }

        // The title string is looked up by the mode's integer value. An empty result leaves the
        // previous title in place.
        string content = DataString._BaseString.GetString(eStringTableName.String_Content_Title, type.ToIntValue());
        if (!string.IsNullOrEmpty(content))
        {
            BLUtils.SetLabelText(_labelContentTitle, content);
        }
    }

    private void GetMainLobby()
    {
        if (_mainLobby == null)
        {
            // Cached after the first search, so FindObjectOfType runs only while no lobby has been
            // found.
            _mainLobby = FindObjectOfType<UIMainLobby>();
        }
    }

    public void SetBonusEvent(eBattleModeType battleType)
    {
        // The mode is stored so that UpdateBonusEvent can re-check the same mode later.
        _currentBattleMode = battleType;

        bool isExist = QueryData._EventInfo.IsExistBonusEvent(battleType);
        _objBonusEvent.SetActive(isExist);
    }

    public void UpdateBonusEvent()
    {
        SetBonusEvent(_currentBattleMode);
    }

    public void CheckRefreshEndTime()
    {
        // Example: with a last update at 10:00:00, a recovery time of 300 s, a max of 70 and a
        // stamina of 67, the missing 3 points take 900 s, so the end time is 10:15:00. A stamina
        // at or above max gives an end time at or before the last update.
        System.DateTime lastUpdateTime = new System.DateTime(BLUtils.UnixTimeStampToLocalDateTimeForDB(QueryData._HeroInfo._MemberInfo.LastUpdateStaminaTS).Ticks);
        float recoveryTime = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Stamina_Recovery_Time);
        float totalRecoverySeconds = recoveryTime * (GetMaxStmina() - QueryData._HeroInfo._MemberInfo.stamina);
        _endRefreshTime = lastUpdateTime.AddSeconds((double)totalRecoverySeconds);
    }

    public void CheckStaminaRefreshTime()
    {
        // Recomputes and restarts the countdown only when the bar is active, the member is past
        // level 0, and stamina is below max.
        if (gameObject.activeSelf && QueryData._HeroInfo._MemberInfo.level != 0 && CanRunRemainTimer())
        {
            CheckRefreshEndTime();
            StopCoroutine("_coRemainTime");
            StartCoroutine("_coRemainTime");
        }
    }

    public void CheckStaminaSleepTimeRefresh()
    {
        float recoveryTime = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Stamina_Recovery_Time);
        System.DateTime crtServerTime = System.DateTime.Now.AddTicks(QueryData._HeroInfo._serverTimeGapTick);
        long remainTicks = _endRefreshTime.Ticks - crtServerTime.Ticks;
        // Counts the points still missing from the time left. For example, with a recovery time of
        // 300 s and 650 s left, the loop goes 650, 350, 50 with lackCount 2; the 50 s remainder of
        // at least 1 s adds one more, so stamina becomes max - 3. With exactly 600 s left, the
        // loop stops at 300, and the remainder makes it 2.
        int lackCount = 0;
        _refreshTime = new System.TimeSpan(remainTicks);

        double remainSeconds = _refreshTime.TotalSeconds;
        while (recoveryTime < remainSeconds)
        {
            lackCount++;
            remainSeconds -= recoveryTime;
        }

        if (1d <= remainSeconds)
        {
            lackCount++;
        }

        int stamina = GetMaxStmina() - lackCount;
        // When the recomputed value differs, the value and label change first; either way the
        // countdown stopped at pause is restarted.
        if (stamina != QueryData._HeroInfo._MemberInfo.stamina)
        {
            QueryData._HeroInfo._MemberInfo.stamina = stamina;
            _stamina = QueryData._HeroInfo._MemberInfo.stamina;
            BLUtils.SetLabelText(_labelStminaCount, BLUtils.SetCommaString(_stamina));
        }

        StopCoroutine("_coRemainTime");
        StartCoroutine("_coRemainTime");
    }

    public string GetStaminaFormat()
    {
        return string.Format(_strStaminaFormat, BLUtils.SetCommaString(_stamina), BLUtils.SetCommaString(GetMaxStmina()));
    }

    public bool CanRunRemainTimer()
    {
        return QueryData._HeroInfo._MemberInfo.stamina < GetMaxStmina();
    }

    public string GetRefreshTimeStringFormat()
    {
        return string.Format(_strRefreshFormat, _refreshTime.Hours, _refreshTime.Minutes, _refreshTime.Seconds);
    }

    private IEnumerator _coRemainTime()
    {
        float recoveryTime = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Stamina_Recovery_Time);
        // The countdown polls every 0.05 s, using local time shifted by the server time gap.
        WaitForSeconds staminaCheckTime = new WaitForSeconds(0.05f);
        WaitForSeconds waitNextCalcTime = new WaitForSeconds(0.1f);

        while (CanRunRemainTimer())
        {
            yield return staminaCheckTime;

            System.DateTime crtServerTime = System.DateTime.Now.AddTicks(QueryData._HeroInfo._serverTimeGapTick);
            long result = _endRefreshTime.Ticks - crtServerTime.Ticks;
            _refreshTime = new System.TimeSpan(result);

            double tempTotalSeconds = _refreshTime.TotalSeconds;
            // The time left is reduced to the part inside the current recovery interval, so the
            // check below fires each time an interval ends.
            while (recoveryTime < tempTotalSeconds)
            {
                tempTotalSeconds -= recoveryTime;
            }

            // When an interval ends, one stamina point is added. The 0.1 s wait moves past the
            // crossing, so the same crossing is not counted twice.
            if (0.1f > tempTotalSeconds)
            {
                QueryData._HeroInfo._MemberInfo.stamina += 1;
                _stamina = QueryData._HeroInfo._MemberInfo.stamina;
                BLUtils.SetLabelText(_labelStminaCount, BLUtils.SetCommaString(_stamina));

                yield return waitNextCalcTime;

                // When less than 0.1 s of the total is left, the last point has been restored and
                // the loop ends. The loop condition also ends it once member stamina reaches max.
                if (0.1f > _refreshTime.TotalSeconds)
                {
                    break;
                }
            }
        }

        // Cleared so the next OnEnable or CheckRefreshEndTime computes a fresh end time.
        _endRefreshTime = System.DateTime.MinValue;
        _refreshTime = new System.TimeSpan();
    }

    private StaminaTooltip GetStaminaTip()
    {
        return UIManager._Instance._staminaTooltip;
    }

    public void BtnStaminaRefreshToolTip()
    {
        // The tooltip opens only when it is hidden and at least 1 s of recovery is left. The
        // recovery minutes are the whole minutes of the balance value; for example, 300 s gives 5.
        if (!GetStaminaTip()._objStaminaToolTip.activeSelf && 1d <= _refreshTime.TotalSeconds)
        {
            int recoveryMinutes = (int)(GameData.GetBalanceTableValueByFloat(DataForm.Balance.Stamina_Recovery_Time) / 60f);
            BLUtils.SetLabelText(GetStaminaTip()._labelStaminaRefreshInfo
                , DataString.GetUIString("Lobby_Energy_Info_Noti", new string[] { "<>Value<>", recoveryMinutes.ToString() }));

            // The three coroutines update the time label, close the tooltip after 10 s, and close
            // it on a click or when under 1 s is left. Whichever ends first calls
            // HideStaminaToolTip, which stops all three.
            StartCoroutine("ShowStaminaRefreshToolTip");
            StartCoroutine("CheckStaminaToolTipShowTime");
            StartCoroutine("CheckStaminaToolTipShowRule");
        }
    }

    public IEnumerator ShowStaminaRefreshToolTip()
    {
        // One frame passes before the tooltip is shown, so the click that opened it comes before
        // the rule coroutine's first click check.
        yield return null;

        BLUtils.SetGameObjectActive(GetStaminaTip()._objStaminaToolTip, true);

        string strTemp = "option_pop_afterminute_allrecover";
        WaitForSeconds staminaCheckTime = new WaitForSeconds(0.05f);
        while (0.1f < _refreshTime.TotalSeconds)
        {
            yield return staminaCheckTime;
            BLUtils.SetLabelText(GetStaminaTip()._labelStaminaRefreshTime, GetRefreshTimeStringFormat() + DataString.GetUIString(strTemp));
        }

        HideStaminaToolTip();
    }

    public IEnumerator CheckStaminaToolTipShowTime()
    {
        yield return new WaitForSeconds(10f);
        HideStaminaToolTip();
    }

    public IEnumerator CheckStaminaToolTipShowRule()
    {
        while (true)
        {
            yield return null;

            if (Input.GetMouseButtonDown(0) || 1d > _refreshTime.TotalSeconds)
            {
                break;
            }
        }

        HideStaminaToolTip();
    }

    public void HideStaminaToolTip()
    {
        StopCoroutine("ShowStaminaRefreshToolTip");
        StopCoroutine("CheckStaminaToolTipShowTime");
        StopCoroutine("CheckStaminaToolTipShowRule");
        BLUtils.SetGameObjectActive(GetStaminaTip()._objStaminaToolTip, false);
    }

    private void OnApplicationPause(bool pause)
    {
        // On pause only the countdown stops; _endRefreshTime is kept. On resume the tooltip is
        // hidden, and only in the main lobby is stamina recomputed from the time that passed,
        // which also restarts the countdown.
        if (pause)
        {
            StopCoroutine("_coRemainTime");
            return;
        }

        if (GetStaminaTip()._objStaminaToolTip.activeSelf)
        {
            HideStaminaToolTip();
        }

        if (QueryData._HeroInfo._MemberInfo.level != 0 
            && CanRunRemainTimer() 
            && SingletonMono<SceneLoader>.Instance.GetTargetScene() == eBLSceneName.main_lobby)
        {
            CheckStaminaSleepTimeRefresh();
        }
    }
}
