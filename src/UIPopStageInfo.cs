/*
 * Drives the stage information popup: Setup fills map name, description, stamina cost, stage type,
 * clear stars, escort or story hero, sweep labels and reward icons from one StageInfo record. The
 * labels that depend on the UI_Pop_StageInfoComp helper (remaining tries and war point) are filled
 * in AfterSetUp, which SetComponent calls once the helper is assigned, so Setup is expected to run
 * before SetComponent. Sweep buttons check mode, clear status and stamina, then send a ticket
 * request whose callback opens the sweep result popup and refreshes this one. The previous and
 * next buttons reload the popup in place with a neighbouring stage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PacketModel;
using DataForm;
using DataTable;
using Model;
using UnityEngine;
using Hero_Dungeon_Base = DataTable.Hero_Dungeon_Base;



public class UIPopStageInfo : UIBaseModel
{
    /// <summary>
    /// Animation state replayed on the popup's animator each time PrvStageInfo or NextStageInfo
    /// swaps the shown stage.
    /// </summary>
    const string _stagePopAniName = "UI_Pop_Stage_Info_ani";

    #region public properties;
    public UILabel labelMapName;
    public UILabel labelRecommendLevel;
    public UILabel labelStageType;
    public UISprite sprStageTypeImage;
    public UILabel labelSpendStmina;
    public UILabel labelPlayAbleCount;
    public UILabel labelSweepCount;
    public UILabel labelSweepTenCount;
    public UILabel labelSweepVipLevel;
    public UILabel label_map_explain;
    public UISprite _stageBackgroundBlur;
    public GameObject _prvBtn;
    public GameObject _nextBtn;
    public GameObject _storyHeroObj;
    public UILabel _storyModeTypeTitle;
    public UISprite _storyHeroPromotion;
    public UISprite _storyHeroIcon;
    public GameObject _storyHeroAniPos;
    public GameObject _heroDungeonTryCountObj;

    public UIButtonToogle _startBtn;

    public GameObject _prefabsItemObject;

    public List<GameObject> clearStarList = new List<GameObject>();
    public List<GameObject> RewardAbleItemList = new List<GameObject>();

    /// <summary>
    /// Slot parents for team icons; their count is the team size that GetTeamSlotCount reports for
    /// every stage type except Single_HeroDungeon.
    /// </summary>
    public List<GameObject> _heroIconSlotParent;
    [HideInInspector]
    public List<eUnitName> _playerSlots = new List<eUnitName>();
    public List<UIDataModel.UnitIconModelBase> _PlayerHeroInfos = new List<UIDataModel.UnitIconModelBase>();
    public GameObject _heroSlotIcon;

    public UISkillIconModel _leaderSkill;
    public UILabel _warPoint;
    public UISprite[] _weekMarks;

    public GameObject[] _OnObjects;
    public GameObject[] _OffObjects;
    public GameObject _hideObject;

    public List<WarGapColor> _warGapColorList;
    /// <summary>
    /// Anchor passed to Setup, kept so that the previous and next buttons can call Setup again with
    /// the same anchor.
    /// </summary>
    protected GameObject _UIAttachAnchor;

    /// <summary>
    /// Stage currently shown; nearly every method reads it, so Setup must have run before any
    /// button handler or refresh.
    /// </summary>
    protected DataForm.StageInfo _selectedStageData;
    /// <summary>
    /// Reward icons instantiated by SetRewardInfo; they are destroyed and rebuilt on every Setup so
    /// icons from a previously shown stage do not remain.
    /// </summary>
    protected List<UIDataModel.UIItemObject> _itemInfos = new List<UIDataModel.UIItemObject>();

    private UIFaceAniManager _faceAniManager = new UIFaceAniManager();
    #endregion

    #region Read Only

    /// <summary>
    /// Fills a sweep button label by replacing the &lt;&gt;Sweep_count&lt;&gt; token in the
    /// localized string with the count.
    /// </summary>
    void SetSweepCount( UILabel label, int count ) {
        label.text = DataString.GetUIString("adventure_sweep_count_button", "<>Sweep_count<>", count.ToString());
    }

    public DataForm.StageInfo GetStage() {
        return _selectedStageData;
    }

    // 팝업의 컨탠츠를 세팅한다
    public void Setup(GameObject UIAttachAnchor, DataForm.StageInfo stageData)
    {
        // The fields are assigned first because every helper called below reads _selectedStageData
        // rather than its parameter.
        _selectedStageData = stageData;
        _UIAttachAnchor = UIAttachAnchor;

        SetLabelSpendStmina(stageData);
        SetLabelStageTypeInfo(stageData);

        labelMapName.text = stageData.StageTitle;
        label_map_explain.text = stageData.StageDec;

        labelSweepVipLevel.text = DataString.GetUIString("month_stage_sweep10_ribbon");   
 
        SetupPreviousNextButton();
        SetClearStar();
        SetStoryModeHero();
        SetBtnActive( );
        SetSweepCount( );
        SetRewardInfo();
        SetHideObject();

        // War point is set here and again in AfterSetUp, so the label is filled even before the
        // helper component exists.
        SetWarPoint(stageData);
    }

    /// <summary>
    /// Called from SetComponent; the remaining-count label needs _comp.GetRemainCount, so it can
    /// only be filled once the helper is set.
    /// </summary>
    public void AfterSetUp()
    {
        SetLabelPlayAbleCoust(_selectedStageData);
        SetWarPoint(_selectedStageData);
    }

    /// <summary>
    /// _hideObject is visible for every mode except the Death Room and Destroyer daily dungeons.
    /// </summary>
    private void SetHideObject() {
        BLUtils.SetGameObjectActive(_hideObject, IsShowObject());
    }

    /// <summary>
    /// Every star is switched off first, then the first clearCount stars are switched on, e.g. 2
    /// clear stars lights indices 0 and 1 and leaves the rest off even if a previous stage showed
    /// 3.
    /// </summary>
    void SetClearStar() {

        int clearCount = GetStageClearCount();
        clearStarList.ForEach(obj => 
        { 
            obj.SetActive(false); 
        });

        for (int i = 0; i < clearCount; i++) {
            clearStarList[i].SetActive(true);
        }
    }

    // 스테이지의 보상 아이템의 정보를 설정
    void SetRewardInfo()
    {
        // Rewards are looked up by stage index; reward i is placed under RewardAbleItemList[i], so
        // that list needs a slot for every reward the table returns.
        List<Model.Stage_Reward_Item> itemList = GameData.GetTable<DataTable.Stage_Reward_Item>().FindReward(_selectedStageData.Stage_Idx);
        // Destroying the GameObjects and clearing the list means each reward below gets a freshly
        // copied prefab.
        _itemInfos.ForEach(obj => Destroy(obj.gameObject));
        _itemInfos.Clear();

        for (int i = 0; i < itemList.Count; ++ i)
        {
			UIDataModel.UIItemObject obj;
            if(_itemInfos.Count <= i)
            {
                var copy = BLUtils.CopyGameObjectWithParent(_prefabsItemObject, RewardAbleItemList[i]);
                obj = copy.GetComponent<UIDataModel.UIItemObject>();
                _itemInfos.Add(obj);
            }
            else
            {
                obj = _itemInfos[i];
            }

			obj.SetDataStageInfo(DataForm.ItemHeader.GetItemHeader(itemList[i].Item_Idx), true);
        }
    }

    /// <summary>
    /// Refreshes the sweep labels and toggles and re-runs the helper's SetUp; unlike
    /// SetupPreviousNextButton it does not check _comp for null.
    /// </summary>
    public override void RefreshUI()
    {
        SetSweepCount();

        _comp.SetUp(this);
    }

    // UI가 열린 상태에서 골드 변화가 있을 경우에만 호출
    public override void UpdateGoldToRefreshUI()
    {
        SetSweepCount();
    }

    private int CalEnableCount(DataForm.StageInfo info) {

        int clearCount = GetStageClearCount();

        int style = clearCount < 3 ? 0 : (QueryData._HeroInfo._MemberInfo.stamina / _selectedStageData.Play_Token_Cost);

        if (!IsShowObject()) {
            int remainCount = _comp.GetRemainCount(info);

            return remainCount < style ? remainCount : style;
        }

        return style;
    }

    // 스윕 카운트의 정보를 세팅
    void SetSweepCount( )
    {
        // 스윕 1회, 10회 둘다 표시
        int balance = GameData.GetBalanceTableValueByInt(DataForm.Balance.Hero_Dungeon_Day_Play_Number);

        int onceCount = 1;
        // Story_Normal and Story_Elite use a fixed multi-sweep count of 10; every other mode uses
        // the Hero_Dungeon_Day_Play_Number balance value.
        int severalTimesCount = _selectedStageData.Battle_Mode_Type_Idx != eBattleModeType.Story_Normal && _selectedStageData.Battle_Mode_Type_Idx != eBattleModeType.Story_Elite ? balance : 10;

        SetSweepCount(labelSweepCount, onceCount);
        SetSweepCount(labelSweepTenCount, severalTimesCount);

        // Every sweep toggle is enabled or disabled together by the same mode check used for
        // _hideObject.
        _btnToogles.ForEach(obj => obj._btnToogle.Setup(IsShowObject(), null));
    }

    // 스윕 하는 버튼이 활성화 되는 조건
    bool IsShowObject() {
        // The Death Room and Destroyer daily dungeons are the only modes that cannot be swept;
        // RunDungeonClear shows an error for them.
        return _selectedStageData.Battle_Mode_Type_Idx != eBattleModeType.Daily_Dungeon_DeathRoom && 
                _selectedStageData.Battle_Mode_Type_Idx != eBattleModeType.Daily_Dungeon_Destroyer;
    }

    // 남은 스윕 카운트를 보여줘야하는 조건
    bool IsShowRemainCount() {
        // Remaining tries are shown for the two daily dungeons above and for both hero dungeon
        // modes.
        return _selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Daily_Dungeon_DeathRoom ||
            _selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Daily_Dungeon_Destroyer ||
            _selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon ||
            _selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon_Book;
    }

    // 스윕하기 버튼 활성화
    void SetBtnActive( )
    {
        // The start button is always enabled; entry limits are checked when it is pressed instead.
        var active = true;

        _startBtn.Setup(active, null);
    }

     // 스토리 모드에서 유저 PVE 팝업에 출전할 영웅 모습과 아이콘을 등록
    void SetStoryModeHero()
    {
        // With neither an escort NPC nor a story hero, the hero block is hidden and nothing else
        // is set.
        if(_selectedStageData.Escort_Npc == 0 && _selectedStageData.Story_Hero_Idx == 0)
        {
            _storyHeroObj.SetActive(false);
            return;
        }

        _storyHeroObj.SetActive(true);

        eUnitName heroId;
        ePromotion heroPromotion;
        eEscortNPCType escortNPCType = eEscortNPCType.None;
        Escort_Npc escortNpcData;
        Model.Story_Hero_Table storyHeroData;
        // 호위 히어로가 적용될 때의 처리 : 몬스터 or NPC or 히어로
        if(_selectedStageData.Escort_Npc != 0)
        {
            // An escort NPC takes priority over a story hero when a stage has both; its table row
            // supplies the icon type, unit id and grade.
            escortNpcData = GameData.GetTable<EscortNPC>().GetData(_selectedStageData.Escort_Npc);
            escortNPCType = (eEscortNPCType)escortNpcData.Ui_Icon_Type_Idx;
            heroId = (eUnitName)escortNpcData.Ui_Icon_Type_Value;
            heroPromotion = (ePromotion)escortNpcData.Escort_Npc_Grade;
            _storyModeTypeTitle.text = DataString.GetUIString("adventure_guard_npc");
        }
        // 스토리 히어로가 등장했을 면 : 히어로 정보
        else
        {
            // Story heroes are always treated as the Hero icon type.
            storyHeroData = GameData.GetTable<DataTable.Story_Hero_Table>().FindStory(_selectedStageData.Story_Hero_Idx);
            escortNPCType = eEscortNPCType.Hero;
            heroId = (eUnitName)storyHeroData.Hero_Idx;
            heroPromotion = (ePromotion)storyHeroData.Hero_Grade_Idx;
            _storyModeTypeTitle.text = DataString.GetUIString("adventure_story_hero");
        }

        // Stats are read for the chosen unit id; only the Monster and NPC branches below use them,
        // taking the enemy icon name from _MonsterState.
        BaseStats data = GameData.GetTable<Stats>().GetData(heroId);

        // Heroes get an animated face; monsters and NPCs get a static enemy-atlas sprite. Any
        // other icon type leaves the sprite as it was.
        switch (escortNPCType)
        {
            case eEscortNPCType.Hero:
                _faceAniManager.AddHeroFaceAni(_storyHeroAniPos, heroId);
                break;

            case eEscortNPCType.Monster:
                BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasEnemyIcon, _storyHeroIcon, data._MonsterState.icon_resource);
                break;

            case eEscortNPCType.NPC:
                BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasEnemyIcon, _storyHeroIcon, data._MonsterState.icon_resource);
                break;
        }

        // The static icon is hidden for heroes so it does not overlap the face animation.
        _storyHeroIcon.gameObject.SetActive(escortNPCType != eEscortNPCType.Hero);

        BLUtils.SetHeroPromotionFromAssetBundle(_storyHeroPromotion, heroPromotion);
    }

    protected void SetLabelPlayAbleCoust(DataForm.StageInfo stageData)
    {
        // Relies on _comp being set, since the remaining count comes from the helper.
        _heroDungeonTryCountObj.SetActive(IsShowRemainCount());

        if( IsShowRemainCount( ) )
        { 
            int remainCount = _comp.GetRemainCount(stageData);
            labelPlayAbleCount.text = string.Format( "{0}", remainCount );
            // The label colour is set by comparing the remaining count with a cost of 1.
            BLUtils.SetCostColor(labelPlayAbleCount, remainCount, 1);
        }
    }

    protected void SetLabelSpendStmina(DataForm.StageInfo stageData)
    {
        labelSpendStmina.text = string.Format("{0}", stageData.Play_Token_Cost);
    }

    protected void SetWarPoint(DataForm.StageInfo stageData)
    {
        // The number is shown with thousands separators, and labelRecommendLevel is coloured from
        // _warGapColorList by the gap between it and Recommend_Combatpw.
        int tempWarPoint = BLUtils.GetHerosWarPoint(_playerSlots);
        _warPoint.text = BLUtils.SetCommaString(tempWarPoint);

        BLUtils.SetRecommendWarPoint(stageData.Recommend_Combatpw, tempWarPoint, _warGapColorList, labelRecommendLevel);
    }

    protected void SetLabelStageTypeInfo(DataForm.StageInfo stageData)
    {
        // Single hero dungeon stages show neither the stage type label nor its image.
        BLUtils.SetGameObjectActive(labelStageType.gameObject, !(stageData.Stage_Type_Idx == eStage_Type.Single_HeroDungeon));
        BLUtils.SetGameObjectActive(sprStageTypeImage.gameObject, !(stageData.Stage_Type_Idx == eStage_Type.Single_HeroDungeon));

        // The enum name of the stage type serves as both the localization key and the sprite name.
        string stageTypeText = DataString.GetUIString(stageData.Stage_Type_Idx.ToString());
        BLUtils.SetLabelText(labelStageType, stageTypeText);

        BLUtils.NGUISpriteChange(sprStageTypeImage, stageData.Stage_Type_Idx.ToString());
    }
    #endregion

    #region button event
    // 소탕 여러번 버튼 클릭 시 소탕 실행 처리 ( 클릭 => 백그라운드에서 소팅 실행 -> 성공 시 셋업 팝업 ->  )
    public void BtnSeveralTimes() {

        // TicketType values are the sweep counts themselves, so casting to int sends 1 or 10 to
        // the server.
        RunDungeonClear(TicketType.SeveralTimes, OnTicketClearResult);
    }

    public void BtnOnce() {

        RunDungeonClear(TicketType.Once, OnTicketClearResult);
    }

    void RunDungeonClear(TicketType type, Action<string> onResult) {

        // The mode check runs before the server-side status check, so Death Room and Destroyer
        // never reach CheckSweepStatus.
        if (!IsShowObject()) {

            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("ui_daily_sweep_error_message"));
            return;
        }
        
        var checkResult = CheckSweepStatus(type);

        switch (checkResult) {
            case eCheckStatus.lessStageClearStar:
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("adventure_clear_star"));
                break;

            case eCheckStatus.StageClear:
                
                int remainStamina = QueryData._HeroInfo._MemberInfo.stamina;
                // Integer division means at least one full play's cost is needed, e.g. stamina 11
                // with cost 6 gives 1 and sends the request, while stamina 5 gives 0 and shows the
                // stamina error.
                if (remainStamina / _selectedStageData.Play_Token_Cost > 0) {
                    
                    // 스테이지 소탕 패킷전송
                    if (_selectedStageData.Stage_Type_Idx == eStage_Type.Single_HeroDungeon) {

                        // Single hero dungeon sweeps use a separate request that also carries the
                        // hero index of the dungeon.
                        int clearHeroIdx = GameData.GetTable<Hero_Dungeon_Base>().GetHeroIdx(_selectedStageData.Stage_Idx);
                        Network.ServerControl._RealServer.HeroDungeonClearTicket(_selectedStageData.Stage_Idx, clearHeroIdx, (int)type, onResult);
                    }
                    else {
                        Network.ServerControl._RealServer.StageClearForTicket(_selectedStageData.Stage_Idx, (int)type, onResult);
                    }
                }
                else {
                    BLUtils.CreateDialoguePopInstance(DataString.GetUIString("common_playtoken_error"));
                }
                break;

            case eCheckStatus.lessVipLevel:
                // The required VIP level comes from the balance table and is inserted into the
                // message.
                int vipLevel = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.MoppingUp_10_Vip_Level);
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("adventure_clear_vip_level", "<>value<>", vipLevel.ToString()));
                break;

            case eCheckStatus.lessDungeonTryCount:

                // Out of tries in a hero dungeon offers to buy more entries; HeroDungeonEnterBuy
                // refreshes the popup after a purchase.
                var heroIdx = GameData.GetTable<Hero_Dungeon_Base>().GetHeroIdx(_selectedStageData.Stage_Idx);

                BLUtils.CheckBuyHeroDungeonEnter(_selectedStageData.Stage_Idx, (eUnitName)heroIdx, HeroDungeonEnterBuy);
                break;
            default:
                break;
        }    
    }

    /// <summary>
    /// A single hero dungeon always uses one slot regardless of how many slot parents exist.
    /// </summary>
    public int GetTeamSlotCount() {
        if (_selectedStageData.Stage_Type_Idx == eStage_Type.Single_HeroDungeon)
            return 1;

        return _heroIconSlotParent.Count;
    }

    /// <summary>
    /// Callback after entry purchase: re-enables the start button and redraws the remaining count
    /// and sweep labels.
    /// </summary>
    void HeroDungeonEnterBuy() {
        SetBtnActive();
        SetLabelPlayAbleCoust(_selectedStageData);
        SetSweepCount();
    }

    eCheckStatus CheckSweepStatus(TicketType type) {

        // Passes whether the stage is a hero dungeon and whether this is the multi-sweep, so the
        // checker can apply VIP and try-count rules.
        return UIContentChecker.CheckSweepStatus(_selectedStageData.Stage_Idx, IsHeroDungeon(), type == TicketType.SeveralTimes);
    }



    /// <summary>
    /// Server callback for both sweep requests; the result string is not read, as the drop data is
    /// taken from QueryData._StageInfo.
    /// </summary>
    public void OnTicketClearResult( string result )
    {
        // The sweep result popup is created on popup layer 1 and this popup plays its disappear
        // animation.
        GameObject newPopSweep = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resUI_Pop_Sweep);
        UIPopSweep uiPopSweep = newPopSweep.GetComponent<UIPopSweep>();

        SetPopUpActive(false);
        uiPopSweep.Create();

        uiPopSweep.Setup(
            QueryData._StageInfo._stageDropItemList,
            QueryData._StageInfo._stageDropInfo,
            _selectedStageData.Play_Token_Cost,
            _selectedStageData.Battle_Mode_Type_Idx
            );
        
        // Stamina and remaining tries changed on the server, so the labels and buttons are redrawn
        // after the sweep.
        SetBtnActive();
        SetLabelPlayAbleCoust(_selectedStageData);
        SetSweepCount();
        SetWarPoint(_selectedStageData);

        // The ticket count for quest progress is derived from the drop list rather than the button
        // pressed.
        int useTicketCount = GetUseTicketCount();

        // TRICKY: 받아온 내역에서 티켓 수만큼 따로 있는 모양
        if (_selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon_Book || _selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon) {
            // Hero dungeon modes report to the hero dungeon quest check; others report clear stars
            // from the last battle result to the adventure check.
            QuestProcessMgr.Check_HeroDungeon_Win_Complete(_selectedStageData.Stage_Idx, null, useTicketCount);
        }
        else {
            QuestProcessMgr.Check_Adventure_Win_Complete(_selectedStageData.Stage_Idx, _selectedStageData.Stage_Type_Idx,
                GameData._battleResultData._clearStar, null, useTicketCount);
        }
    }

    /// <summary>
    /// Takes the largest item_rownum among dropped items, e.g. row numbers 1, 1, 2, 3 give 3; an
    /// empty drop list gives 0.
    /// </summary>
    int GetUseTicketCount() {
        int useTicketCount = 0;
        QueryData._StageInfo._stageDropItemList.ForEach(val => {
            useTicketCount = Math.Max(useTicketCount, val.item_rownum);
        });

        return useTicketCount;
    }

    // 스테이지 시작하기 버튼 클릭
    public void BtnStartGame()
    {
        // Only the out-of-tries status stops the start button here; any other status falls through
        // to the helper's start handler.
        var result = CheckSweepStatus(TicketType.Once);
        
        if (result == eCheckStatus.lessDungeonTryCount) {

            var heroIdx = GameData.GetTable<Hero_Dungeon_Base>().GetHeroIdx(_selectedStageData.Stage_Idx);
            BLUtils.CheckBuyHeroDungeonEnter(_selectedStageData.Stage_Idx, (eUnitName)heroIdx, HeroDungeonEnterBuy);
            return;
        }

        // The last played map is saved for every stage except single hero dungeons, flagged when
        // the mode is Story_Elite.
        if (_selectedStageData.Stage_Type_Idx != eStage_Type.Single_HeroDungeon) {
            PlayerPrefsKey.SetLastMap(_selectedStageData.Stage_Idx, _selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Story_Elite);
        }

        _comp.BtnStartGame();
    }

    // 히어로 슬롯을 누르면 다음 화면으로 넘어가는 버튼
    public void BtnHeroSelectGo( eTeamSlotName clickTeamSlot )
    {
        // Each daily dungeon mode opens its own hero select screen; every other mode goes through
        // the default checks.
        switch(_selectedStageData.Battle_Mode_Type_Idx)
        {
            case eBattleModeType.Daily_Dungeon_Tower_Main:

                // The Tower of March list is requested first, and the popup is hidden and the
                // stage select opened only in the server callback.
                Network.ServerControl._RealServer.DailyDungeon_TowerOfMarchList((result) => {
                    gameObject.SetActive(false);
                    UIManager._Instance.CreateUI(eUIPopUpContent.DailyDungeonTowerOfMarchStageSelect);
                });
                break;

            case eBattleModeType.Daily_Dungeon_DeathRoom:
                // In the Death Room only the first slot opens hero selection; other slots show a
                // lock message.
                if( clickTeamSlot == eTeamSlotName.slot_1)
                {
                   gameObject.SetActive(false);
                   UIManager._Instance.CreateUI(eUIPopUpContent.DailyDungeonRoomOfDeathHeroSelect);
                }else
                {
                    BLUtils.CreateDialoguePopInstance(DataString.GetUIString("deathMatch_hero_select_lock_msg"));
                }

                break;

			case eBattleModeType.Daily_Dungeon_Destroyer:
				gameObject.SetActive(false);
				UIManager._Instance.CreateUI(eUIPopUpContent.DailyDungeonDestroyerHeroSelect);
                break;

			default:
            
                // Single hero dungeons have a fixed hero, so team editing is refused with a
                // message.
                if (_selectedStageData.Stage_Type_Idx == eStage_Type.Single_HeroDungeon) {
                    BLUtils.CreateDialoguePopInstance(DataString.GetUIString("popup_team_set_hero_dungeon_erorr"));
                    return;
                }

                DataForm.AreaInfo areaData = GameData.GetTable<DataTable.AreaInfo>().GetData(_selectedStageData.Area_Idx);

                // Areas whose table mode index is 11 also require the team level that opens them;
                // the message shows the needed level.
                if ( areaData!=null && areaData._tableInfo.Battle_Mode_Type_Idx == 11) {

                    if (!BLUtils.IsOpenContentsBaseTeamLevel( areaData)) {

                        var openInfo = GameData.GetTable<DataTable.TeamLevelOpenContents>().GetDataToAreaIdx(areaData._tableInfo.Area_Idx);
                        BLUtils.CreateDialoguePopInstance(DataString.GetUIString("main_menu_low_level", "<>LEVEL<>", openInfo.Open_Team_Level.ToString()));

                        return;
                    }
                }

                // The popup is hidden before the PVE hero select screen is created for this stage.
                gameObject.SetActive(false);
                UIManager._Instance.CreatePveHeroSelect(_selectedStageData);
                break;

        }
    }

    /// <summary>
    /// Button handler that offers the hero dungeon entry purchase directly, with the same refresh
    /// callback as the sweep path.
    /// </summary>
    public void BtnHeroSelectDisabled() {

        var heroIdx = GameData.GetTable<Hero_Dungeon_Base>().GetHeroIdx(_selectedStageData.Stage_Idx);
        BLUtils.CheckBuyHeroDungeonEnter(_selectedStageData.Stage_Idx, (eUnitName)heroIdx, HeroDungeonEnterBuy);
    }

    protected void SetPopUpActive(bool isOn)
    {
        if (isOn) 
        {
            AniPlayAppear();
        } 
        else 
        {
            AniPlayDisAppear();
        }
    }
    #endregion

    #region Controll Data
    // 스테이지 입장 가능여부를 판단
    protected bool IsStageEnterAble()
    {
        // The developer cheat lets any stage be entered.
        if( DevCheatStage.IsActiveCheat( ) )
        {
            return true;
        }

        // Entry is allowed for the first stage of an area, any hero dungeon, or a stage with at
        // least one clear star.
        return IsFirstArea( ) || IsHeroDungeon() || IsNormalDungeCleared();
    }

    bool IsNormalDungeCleared() {
        return GetStageClearCount() != 0;
    }

    bool IsHeroDungeon() {
        return _selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon_Book || _selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon;
    }

    bool IsFirstArea() {
        return _selectedStageData.Area_Stage_Idx == 1;
    }

    /// <summary>
    /// Both neighbours are fetched first; hero dungeons hide both buttons, otherwise prev needs a
    /// positive stage index and next goes through NextBtnCheck.
    /// </summary>
    protected virtual void SetupPreviousNextButton()
    {
        var prev = GetPreviousStageInfo();
        var next = GetNextStageInfo();

        if (IsHeroDungeon()) {
            _prvBtn.SetActive(false);
            _nextBtn.SetActive(false);
        }
        else {

            _prvBtn.SetActive(prev != null && prev.Stage_Idx > 0);
            _nextBtn.SetActive(NextBtnCheck(next));
        }
        
        // The helper is refreshed only once it exists, so Setup can run before SetComponent.
        if( _comp ) { _comp.SetUp(this); }        
    }

    /// <summary>
    /// Checks run in order and the first failing one hides the next button; passing all of them
    /// requires the current stage to be cleared.
    /// </summary>
    bool NextBtnCheck(DataForm.StageInfo nextStage) {
        if (nextStage == null) {
            return false;
        }

        // For hero dungeons, visibility depends on whether the stage after the next one has been
        // cleared.
        if (IsHeroDungeon()) {
            return QueryData._StageInfo.IsClearStage(nextStage.Next_Stage);
        }

        // Stages at or past the Open_Stage_Index balance value never show a next button.
        if (_selectedStageData.Stage_Idx >= (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Open_Stage_Index)) {
            return false;
        }

        if (nextStage.Stage_Idx == 0) {
            return false;
        }

        // On an elite boss room the next stage lies in the next area, which opens only after that
        // area's opening stage is cleared.
        if (_selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Story_Elite && _selectedStageData.Stage_Type_Idx == eStage_Type.Single_BossRoom) {
            var nextArea = GameData.GetTable<DataTable.AreaInfo>().GetNextArea(_selectedStageData.Area_Idx);
            var openStage = GameData.GetTable<DataTable.StageInfo>().GetData(nextArea._tableInfo.Area_Open_Stage);
            var openCheck = QueryData._StageInfo.IsClearStage(openStage.Stage_Idx);

            if (!openCheck) {
                return false;
            }
        }

        var currentState = QueryData._StageInfo.IsClearStage(_selectedStageData.Stage_Idx);
        return currentState;
    }

    /// <summary>
    /// Reloads the popup with the previous stage and replays the popup animation.
    /// </summary>
    public void PrvStageInfo()
    {
        Setup( _UIAttachAnchor, GetPreviousStageInfo() );
        AnimatorWrapper.Play(_animator, _stagePopAniName);
        SetupPreviousNextButton();
    }

    /// <summary>
    /// Moving forward also checks the team level for the next stage's area and shows the required
    /// level instead of switching when it is too low.
    /// </summary>
    public void NextStageInfo()
    {
        var nextStage = GetNextStageInfo();

        var areaData = GameData.GetTable<DataTable.AreaInfo>().GetData(nextStage.Area_Idx);

        if (!BLUtils.IsOpenContentsBaseTeamLevel(areaData)) {

            var openInfo = GameData.GetTable<DataTable.TeamLevelOpenContents>().GetDataToAreaIdx(areaData._tableInfo.Area_Idx);
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("main_menu_low_level", "<>LEVEL<>", openInfo.Open_Team_Level.ToString()));

            return;
        }

        Setup(_UIAttachAnchor, nextStage);
        AnimatorWrapper.Play(_animator, _stagePopAniName);
        SetupPreviousNextButton();
    }

    /// <summary>
    /// Hero dungeons find neighbours by area, front and position within the area minus or plus one;
    /// other stages use the table's previous and next links.
    /// </summary>
    DataForm.StageInfo GetPreviousStageInfo()
    {
        if (IsHeroDungeon()) {
            return GameData.GetTable<DataTable.StageInfo>().GetHeroStage(_selectedStageData.Area_Idx, _selectedStageData.Area_Front_Idx, _selectedStageData.Area_Stage_Idx - 1);
        }
        return GameData.GetTable<DataTable.StageInfo>().GetPreviousStage( _selectedStageData.Stage_Idx );
    }

    DataForm.StageInfo GetNextStageInfo()
    {
        if (IsHeroDungeon()) {
            return GameData.GetTable<DataTable.StageInfo>().GetHeroStage(_selectedStageData.Area_Idx, _selectedStageData.Area_Front_Idx, _selectedStageData.Area_Stage_Idx + 1);
        }
        return GameData.GetTable<DataTable.StageInfo>().GetNextStage( _selectedStageData.Stage_Idx );
    }


    protected void ClearIcons()
    {
        foreach(var icon in RewardAbleItemList)
        {
            icon.SetActive( false );
        }
    }
    #endregion

    /// <summary>
    /// Hero dungeons read the star rate from hero dungeon data; other stages read Clear_Star from
    /// the clear record, or 0 when the stage has no record yet.
    /// </summary>
    int GetStageClearCount() {

        if (_selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon_Book || _selectedStageData.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon) {
            return QueryData._HeroDungeonInfo.GetClearStarRate(_selectedStageData.Stage_Idx);
        }

        var stageInfo = QueryData._StageInfo.GetStageClearInfo( _selectedStageData.Stage_Idx );
        int clearStarCount = (stageInfo == null) ? 0 : stageInfo.Clear_Star;

        return clearStarCount;
    }

    /// <summary>
    /// Helper that supplies remaining counts and the start game action; null until SetComponent is
    /// called.
    /// </summary>
    private UI_Pop_StageInfoComp _comp;

    public void SetComponent(UI_Pop_StageInfoComp comp) {
        _comp = comp;
        // AfterSetUp runs immediately so labels that need the helper are filled as soon as it is
        // set.
        AfterSetUp();
    }

    #region sweep button

    /// <summary>
    /// One entry per sweep toggle; SetSweepCount enables or disables all of them together.
    /// </summary>
    public List<SweepBtnInfo> _btnToogles;

    [Serializable]
    public struct SweepBtnInfo
    {
        public TicketType _ticketType;
        public UIButtonToogle _btnToogle;
    }

    public enum TicketType
    {
        Once = 1,
        SeveralTimes = 10,
    }
    #endregion
}
