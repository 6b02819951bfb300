/*
 * Runs the survival mode lobby. Start plays the lobby music and then Setup reads the survival
 * state from QueryData._SurvivalInfo, caches the current stage step, and from it builds the map,
 * the stage minimap and the counters. Stage data is always looked up as the table's stage offset
 * plus a 1-based step. Sweep, reset and reward claims each go to the server; their callbacks
 * re-read the step and rerun the same refresh chain (enemy and player setup, SetMap, SetMinimap,
 * UpdateUI). Progress-reward clicks are locked by _eventCut until a popup callback releases them.
 * The start button plays the out animation, and co_Start then loads the battle scene.
 */
using DataTable;
using Model;
using PacketModel;
using QueryForm;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_Pop_SurvivalLobby : UIBaseModel
{
    public UISurvivalLobbyBase _surVivalLobbyBase;
    public Animator _lobbyAni;
    public List<UISuvival_StageInfo> _stageInfos;
    public GameObject _myHeroPos;
    public UILabel _currentStageLabel;
    public UILabel _sweepCount;
    public UILabel _initCount;
    public UILabel _survivalPoint;
    public GameObject _btnResetEnable; //리셋 가능(미소모) 이미지
    public GameObject _btnResetDisble; //리셋 불가능(소모) 이미지
    public UISprite _bgBotom;
    public UISprite _topMiniMap;
    public UIButtonToogle _battlePassBtn;
    public UISurvivalLobbyMapControll _mapControl;
    public Camera _miniMapCamera;

    /// <summary>
    /// Set when a progress-reward popup or claim starts; cleared only by AreaRewardCallBack or
    /// AreaRewardInfoCallBack. While it is set, stage clicks are ignored, so a second popup or
    /// claim cannot start.
    /// </summary>
    private bool _eventCut = false;
    private SurvivalMap_Info _mapInfo;
    /// <summary>
    /// Treated as the last stage row by isClearStage, and sent as the stage in the last-stage clear
    /// reward request.
    /// </summary>
    private const int _maxStep = 18;
    /// <summary>
    /// A 1-based step that is added to the table offset for stage lookups and used minus one as an
    /// index into _stageInfos.
    /// </summary>
    private int _currentStageStep = 0;
    /// <summary>
    /// Read later inside the network callback and in AreaRewardCallBack, so it must stay unchanged
    /// until the claim finishes.
    /// </summary>
    private int _currentClickAreaRewardStageRow = 0;
    private GameObject _allClearEff = null;
    /// <summary>
    /// Passed as the stage row of the reward info popup for the all-clear reward button.
    /// </summary>
    private const int _allClearStageIndex = 100;

    /// <summary>
    /// Holds one entry, the member's delegate hero. It is passed to the map setup and to the leader
    /// selection popup.
    /// </summary>
    private List<eUnitName> _leader = new List<eUnitName>();

    private void Start()
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby);
        Create();
        Setup();
    }

    private void OnDisable()
    {
        if (_allClearEff != null)
        {
            _allClearEff.SetActive(false);
        }
    }

    public override void RefreshUI()
    {
        _surVivalLobbyBase.RefreshUI();
    }

    /// <summary>
    /// The order matters here. _leader must be filled before SetMap passes it to MapSettingInit,
    /// and _currentStageStep must be read before SetMap and SetMinimap, which index by it.
    /// </summary>
    public void Setup()
    {
        SetLeaderCharacterToUserSaveData();
        _surVivalLobbyBase.SetHeroSlotToUserSaveData();
        _currentStageStep = QueryData._SurvivalInfo.Get_CurrentStageStep();
        _surVivalLobbyBase.PlayerSetting(null);
        _surVivalLobbyBase.EnemySetting(null, EnemyListToArrayList(), BtnPopUpBack);
        SetMap();
        SetMinimap();
        LoadTopMiniMap();
        UpdateUI();
        SetAllClearEffect();
        StartCoroutine(PlayStartAnimation());
        
    }
    /// <summary>
    /// The minimap camera stays off until scene loading reports complete and one more frame ends;
    /// only then do the lobby animations start.
    /// </summary>
    IEnumerator PlayStartAnimation()
    {
        _miniMapCamera.enabled = false;
        yield return new WaitWhile(() => !SceneLoader.IsLoadingComplete());
        yield return new WaitForEndOfFrame();
        _miniMapCamera.enabled = true;
        AnimatorWrapper.ResetAnimaion(_surVivalLobbyBase._autoSettingAni, "auto_select");
        AnimatorWrapper.Play(_lobbyAni, "Contents_with_Animator_in");
        _surVivalLobbyBase.SetEnemyDeadLive();
    }

    private void SetAllClearEffect()
    {
        if (QueryData._SurvivalInfo.IsLastStageClear())
        {
            // The preference defaults to true and is set to false before the effect is created.
            // The all-clear effect therefore appears once, and later visits with the last stage
            // cleared do not recreate it.
            bool showAllClear = PlayerPrefsKey.GetPrefsKey(ePrefsKey.ShowSurvivalAllClear, true);
            if (showAllClear)
            {
                PlayerPrefsKey.SetPrefsKey(ePrefsKey.ShowSurvivalAllClear, false);
                _allClearEff = BLUtils.CreateGameObjectWithParent(gameObject, ConstValues.ResName._resPopSurvivalAllClearEff);
            }
        }
    }

    protected void SetLeaderCharacterToUserSaveData()
    {
        _leader.Clear();
        _leader.Add((eUnitName)QueryData._HeroInfo._MemberInfo.delegate_hero_idx);
    }

    /// <summary>
    /// After the unit move and a one-second wait, the stage at offset + current step is loaded as a
    /// battle. Then every popup, the popup stack and all back keys are cleared, because the lobby
    /// is being left.
    /// </summary>
    IEnumerator co_Start()
    {
        _mapControl.Unit_Move();
        yield return new WaitForSeconds(1);
        int stageOffset = GameData.GetTable<DataTable.Survival_Stage_Info>().GetStageOffset();
        Model.Survival_Stage_Info stageInfo = GameData.GetTable<DataTable.Survival_Stage_Info>().FindStageInfo(stageOffset + _currentStageStep);

        LoadBattleField((eBattleModeType)stageInfo.Stage_Type_Idx, stageInfo.Stage_Idx, _surVivalLobbyBase.GetLeaderHeroNo(), _surVivalLobbyBase.GetPlayerList());

        UIManager._Instance.ReleasePops();
        UIPopUpStack.AllClearPopUps();
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
    }

    void LoadBattleField(eBattleModeType mode, int stageIdx, long playerNo, List<HeroInfoData> startPlayerInfoList)
    {
        // Game info must be set up before the scene load so that the battle scene has its stage
        // and party.
        GameData.SetupGameInfo(stageIdx, playerNo, startPlayerInfoList);
        SceneLoader.LoadScene(UIManager._Instance.GetBattleScene(mode));
    }

    public void Btn_Click_SelectLeader()
    {
        // The map's player unit is updated at once. Only the first selected hero is sent to the
        // server as the new delegate, and the lobby unit is changed in the response.
        UIManager._Instance.CreateSimpleHeroSelect(eTeamSlotName.slot_1, _leader, eHeroSelectType.SimpleLeader, (resultList) =>
        {
            _mapControl.RefreshPlayerUnit(resultList);
            Network.ServerControl._RealServer.DelegateHeroChange((int)resultList[0], result => {
                UIManager._Instance.ChangeLobbyUnit();
            });
        });
    }

    void SetMap()
    {
        int stageOffset = GameData.GetTable<DataTable.Survival_Stage_Info>().GetStageOffset();
        // For example, with step 3 the row looked up is offset + 3, which is the current stage.
        Model.Survival_Stage_Info stageInfo = GameData.GetTable<DataTable.Survival_Stage_Info>().FindStageInfo(stageOffset + _currentStageStep);
        // The loaded map is parented under the map control. Any earlier map is destroyed first,
        // since SetMap runs again after each sweep and reset.
        if (_mapInfo != null) Destroy(_mapInfo.gameObject);
        GameObject info = SingletonMono<ResourceManager>.Instance.LoadMap(stageInfo.Map_Bundle_Name, stageInfo.Survival_Stage_Map_Resource, stageInfo.Bg_Bundle_Name, stageInfo.BG_Resource, _mapControl.gameObject.transform);
        _mapInfo = info.GetComponent<SurvivalMap_Info>();
        _mapControl.MapSettingInit(_mapInfo, _leader);
    }
    void LoadTopMiniMap()
    {
        BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasPvpMapSmallbg, _topMiniMap, "survival_map");
    }
    void SetMinimap()
    {
        int bestStage = QueryData._SurvivalInfo.GetBestStage();
        for (int i = 0; i < _stageInfos.Count; ++i)
        {
            // When the last stage is cleared, every slot shows as clear. Otherwise slot i is clear
            // when i < step − 1: with step 4, slots 0 to 2 (stages 1 to 3) are clear and the
            // current stage 4 is not.
            bool clear = QueryData._SurvivalInfo.IsLastStageClear() ? true : (i < _currentStageStep - 1);
            _stageInfos[i].SetClearInfo(clear);
            int offset = GameData.GetTable<DataTable.Survival_Stage_Info>().GetStageOffset();
            // Slot i is bound to table row offset + i + 1, so the slots run from stage 1 upward.
            Model.Survival_Stage_Info stageInfo = GameData.GetTable<DataTable.Survival_Stage_Info>().FindStageInfo(offset + i + 1);
            bool checkGetReward = QueryData._SurvivalInfo.IsCheckGetProgressReward(stageInfo.Stage_Row);
            _stageInfos[i].SetStageInfo(stageInfo);
            _stageInfos[i].SetRewardInfo(stageInfo.Progress_Reward == 1, checkGetReward);
            // The best stage is 1-based, so it is compared with i + 1.
            _stageInfos[i].SetBestClear(bestStage == i + 1);
            UIEventListener.Get(_stageInfos[i].gameObject).onClick += Btn_Click_ProgressReward;
        }
        if (QueryData._SurvivalInfo.IsLastStageClear())
        {
            _myHeroPos.SetActive(false);
        }
        else
        {
            _myHeroPos.SetActive(true);
            // The hero marker sits on slot step − 1, which is the current stage.
            _stageInfos[_currentStageStep - 1].SetMyHeroPos(_myHeroPos);
        }
        // For example, step 4 with 18 slots reads "4/18".
        _currentStageLabel.text = string.Format("{0}/{1}", _currentStageStep, _stageInfos.Count);
    }
    void SetSweepCount(int count)
    {
        _sweepCount.text = count.ToString();
        // The battle pass button is enabled only while at least one sweep remains.
        _battlePassBtn.Setup(count > 0);
    }
    void SetTryClearCount(int count)
    {
        _initCount.text = count.ToString();
    }
    void SetSurvivalPoint(int point)
    {
        _survivalPoint.text = BLUtils.SetCommaString(point);
    }
    private void SelectCallBack(List<eUnitName> names)
    {
        _surVivalLobbyBase.SelectCallBack(names);
    }
    public void Btn_Click_Shop()
    {
        // The lobby hides only after the shop list response arrives. The store popup's callback
        // links the store back to this lobby and refreshes the point label.
        Network.ServerControl._RealServer.ShopDefaultList(31, s =>
        {
            NGUITools.SetActive(gameObject, false);
            UIManager._Instance.CreateStorePopup(eStoreType.Contents, eStoreCategory.Survival, () =>
            {
                UIManager._Instance._Store.SetSurvivalLobby(this);
                SetSurvivalPoint(QueryData._SurvivalInfo.GetSurvivalPoint());
            });
        });
    }
    public void Btn_Click_AllClearRewardInfo()
    {
        CreateRewardInfoPopup(_allClearStageIndex);
    }
    public void OnClick_PlayerSlot()
    {
        _surVivalLobbyBase.OnClick_PlayerSlot();
    }
    public void OnClick_AutoSetting()
    {
        _surVivalLobbyBase.OnClick_AutoSetting();
    }
    public void Btn_Click_Start()
    {
        if (EnableCheckGameStart())
        {
            AnimatorWrapper.Play(_lobbyAni, "Contents_with_Animator_out");
            // The out animation is started first; the coroutine then moves the unit and waits
            // before loading the battle.
            StartCoroutine("co_Start");
        }
    }
    /// <summary>
    /// Checks run in order: the team must include heroes, then the run must not be fully cleared.
    /// Each failure shows its own notice and blocks the start.
    /// </summary>
    private bool EnableCheckGameStart()
    {
        if (_surVivalLobbyBase.isCheckPlyaerIncludeTeam() == false)
        {
            CreatePopNotice.LessSurvivalEnterHero();
            return false;
        }
        if (QueryData._SurvivalInfo.IsLastStageClear())
        {
            CreatePopNotice.AllClearSurvival();
            return false;
        }
        return true;
    }

    private void Btn_Click_ProgressReward(GameObject ob)
    {
        if (_eventCut)
        {
            return;
        }
        UISuvival_StageInfo stageInfo = ob.GetComponent<UISuvival_StageInfo>();
        // Only stages with Progress_Reward == 1 whose reward is not yet claimed react. A cleared
        // stage goes straight to the server claim; an uncleared one only shows the reward info.
        if (stageInfo.GetStageInfo().Progress_Reward == 1)
        {
            bool isGetReward = QueryData._SurvivalInfo.IsCheckGetProgressReward(stageInfo.GetStageInfo().Stage_Row);
            if (isGetReward == false)
            {
                _eventCut = true;
                _currentClickAreaRewardStageRow = stageInfo.GetStageInfo().Stage_Row;
                UIPopSurvivalReward.eSurvivalRewardType reawrdType = isClearStage(_currentClickAreaRewardStageRow) ? UIPopSurvivalReward.eSurvivalRewardType.AreaClear : UIPopSurvivalReward.eSurvivalRewardType.AreaNotClear;
                if (reawrdType == UIPopSurvivalReward.eSurvivalRewardType.AreaNotClear)
                {
                    CreateRewardInfoPopup(_currentClickAreaRewardStageRow);
                }
                else if (reawrdType == UIPopSurvivalReward.eSurvivalRewardType.AreaClear)
                {
                    CreateRewardGetPopup();
                }
            }
        }
    }
    /// <summary>
    /// The last row counts as cleared only through the server's last-stage flag. Any other row is
    /// cleared when the step has passed it: with step 5, row 4 is cleared and row 5 is not.
    /// </summary>
    private bool isClearStage(int stageRow)
    {
        if (stageRow == _maxStep)
        {
            return QueryData._SurvivalInfo.IsLastStageClear();
        }
        else
        {
            return _currentStageStep > stageRow;
        }
    }
    private void CreateRewardInfoPopup(int stageRow)
    {
        // Setup runs after the callback and the stage are set. The registered callback clears
        // _eventCut when the popup closes.
        GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopSurvivalReward);
        UIPopSurvivalReward rewarInfo = go.GetComponent<UIPopSurvivalReward>();
        rewarInfo.Create();
        rewarInfo.RegisterCallBack(AreaRewardInfoCallBack);
        rewarInfo.SetRewardStage(stageRow);
        rewarInfo.Setup();
    }
    private void CreateRewardGetPopup()
    {
        Network.ServerControl._RealServer.SurvivalAreaReward(_currentClickAreaRewardStageRow, (resultProc) =>
        {
            UIPopRewardGet reward = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, AreaRewardCallBack, UIPopup.ePopLayer.Layer_1);
            // The placeholder in the comment text is replaced by the claimed row number.
            reward._RewardModel.SetRewardComment(DataString.GetUIString("Survival_Clear_Reward_Info", "<>value<>", _currentClickAreaRewardStageRow.ToString()), string.Empty, string.Empty);
            // The reward row is chosen by stage row and member level. If none is found, the popup
            // opens without items.
            Model.Survival_Progress_Reward info = GameData.GetTable<DataTable.Survival_Progress_Reward>().GetRewardInfo(_currentClickAreaRewardStageRow, QueryData._HeroInfo._MemberInfo.level);
            if (info != null)
            {
                List<int> idx = new List<int>();
                List<int> count = new List<int>();
                // Ids and counts are filtered separately, and each call drops its own zero
                // entries.
                ItemAddIdx(ref idx, info.Meterial_Idx_1, info.Meterial_Idx_2, info.Meterial_Idx_3, info.Meterial_Idx_4, info.Meterial_Idx_5);
                ItemAddIdx(ref count, info.Meterial_Idx_1_Cnt, info.Meterial_Idx_2_Cnt, info.Meterial_Idx_3_Cnt, info.Meterial_Idx_4_Cnt, info.Meterial_Idx_5_Cnt);
                reward._RewardModel.SetItem(idx.ToArray(), count.ToArray(), eBattleModeType.Non);
            }
            UpdateUI();
        });
    }
    /// <summary>
    /// Appends only the nonzero values in argument order; for example (7, 0, 9, 0, 0) adds 7 and 9.
    /// </summary>
    void ItemAddIdx(ref List<int> list, params int[] idx)
    {
        for (int i = 0; i < idx.Length; ++i)
        {
            if (idx[i] != 0)
            {
                list.Add(idx[i]);
            }
        }
    }
    /// <summary>
    /// Runs when the claim popup closes. It marks the row claimed locally so the minimap redraw
    /// shows it, unlocks stage clicks and adds one to the survival reward quest progress.
    /// </summary>
    private void AreaRewardCallBack()
    {
        QueryData._SurvivalInfo.SetProgressReward(_currentClickAreaRewardStageRow);
        SetMinimap();
        _eventCut = false;
        QuestProcessMgr.Check_Survival_Battle_Plus_Reward_Complete(1);
    }
    private void AreaRewardInfoCallBack()
    {
        _eventCut = false;
    }

    public void Btn_Click_Sweep()
    {
        // A sweep needs a best stage above _minusState; otherwise an error dialog is shown and no
        // popup opens.
        if (QueryData._SurvivalInfo.GetBestStage() <= QueryData._SurvivalInfo._minusState)
        {
            BLUtils.CreateDialoguePopErrorConfirm(DataString.GetUIString("Suvival_Autopass_BestStage_wrong"));
            return;
        }
        CreateSweepPopup();
    }
    public void Btn_Click_TryClear()
    {
        // A reset needs a remaining reset count above zero.
        if (QueryData._SurvivalInfo.GetResetCount() <= 0)
        {
            CreatePopNotice.LessResetCountSurvival();
            return;
        }
        CreateResetPopup();
    }
    /// <summary>
    /// Called from the sweep confirm popup. It requires every party slot to be filled, at least one
    /// sweep ticket, and a current step below the best stage.
    /// </summary>
    private void SendPacketSweep()
    {
        int nonSettingUnitSlot = 0;
        _surVivalLobbyBase._PlayerNames.ForEach(obj => { if (obj == eUnitName.none) nonSettingUnitSlot++; });

        if (nonSettingUnitSlot > 0)
        {
            CreatePopNotice.SurvivalNeedUnit();
            return;
        }
        if (QueryData._SurvivalInfo.GetSweepCount() < 1)
        {
            CreatePopNotice.SurvivalNeedBattlePassTicket();
            return;
        }
        if (QueryData._SurvivalInfo.Get_CurrentStageStep() >= QueryData._SurvivalInfo.GetBestStage())
        {
            BLUtils.CreateDialoguePopErrorConfirm(DataString.GetUIString("Suvival_Autopass_BestStage_wrong"));
            return;
        }
        Network.ServerControl._RealServer.SurvivalPass((result) =>
        {
            // This uses the step cached before the sweep, so it must come before the next line.
            // For example, best stage 10 and old step 4 give 10 − 3 = 7 stages passed.
            int passCount = QueryData._SurvivalInfo.GetBestStage() - (_currentStageStep - 1);
            _currentStageStep = QueryData._SurvivalInfo.Get_CurrentStageStep();
            _surVivalLobbyBase.EnemySetting(null, EnemyListToArrayList(), BtnPopUpBack);
            _surVivalLobbyBase.SetEnemyDeadLive();
            _surVivalLobbyBase.PlayerSetting(null);
            SetMap();
            SetMinimap();
            UpdateUI();
            // The all-clear effect is checked after the map rebuild, because a sweep can reach the
            // last stage.
            SetAllClearEffect();
            //보상팝업
            CreatePassReward();
            QuestProcessMgr.Check_Survival_Complete(passCount);
        });
    }

    private ArrayList EnemyListToArrayList()
    {
        var arrayList = new ArrayList();
        // Enemies are copied into an ArrayList in the order given by GetEnemyList, because that is
        // the type EnemySetting takes.
        QueryData._SurvivalInfo.GetEnemyList().ForEach(obj => arrayList.Add(obj));
        return arrayList;
    }

    private void CreatePassReward()
    {
        MemberInfo oldMember = QueryData._HeroInfo._OldMemberInfo;
        MemberInfo newMember = QueryData._HeroInfo._MemberInfo;

        // When this popup closes, the last-stage reward is requested only if the sweep finished
        // the whole run. Its response opens the all-clear popup and refreshes the counters.
        UIPopRewardGet pass = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, () =>
        {
            if (QueryData._SurvivalInfo.IsLastStageClear())
            {
                Network.ServerControl._RealServer.SurvivalLastStageClearReward(_maxStep, resultData =>
                {
                    CreateAllClearRewardPopup();
                    UpdateUI();
                });
            }
        });
        pass._RewardModel.SetRewardComment(DataString.GetUIString("Suvival_Autopass_Reward_Dec", "<>value<>", QueryData._SurvivalInfo.GetBattlePassStage().ToString()), string.Empty, string.Empty);
        List<int> list = new List<int>();
        List<int> countList = new List<int>();
        // One entry: item index 500006, whose count is the rise in sr_point between the old and
        // new member info. For example, 1200 → 1500 shows 300.
        AddItemInfo(500006, newMember.sr_point - oldMember.sr_point, ref list, ref countList);
        pass._RewardModel.SetItem(list.ToArray(), countList.ToArray(), eBattleModeType.Survival_Main);
    }
    private void CreateAllClearRewardPopup()
    {
        //모두 클리어
        UIPopRewardGet allClear = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations);
        allClear._RewardModel.SetRewardComment(DataString.GetUIString("Survival_All_Clear_Reward_Info"), string.Empty, string.Empty);
        // The all-clear reward row is chosen by member level.
        var allClearRewardInfo = GameData.GetTable<DataTable.Survival_Progress_Reward>().GetAllClearRewardInfo(QueryData._HeroInfo._MemberInfo.level);
        List<int> list = new List<int>();
        List<int> countList = new List<int>();
        AddItemInfo(allClearRewardInfo.Meterial_Idx_1, allClearRewardInfo.Meterial_Idx_1_Cnt, ref list, ref countList);
        AddItemInfo(allClearRewardInfo.Meterial_Idx_2, allClearRewardInfo.Meterial_Idx_2_Cnt, ref list, ref countList);
        AddItemInfo(allClearRewardInfo.Meterial_Idx_3, allClearRewardInfo.Meterial_Idx_3_Cnt, ref list, ref countList);
        AddItemInfo(allClearRewardInfo.Meterial_Idx_4, allClearRewardInfo.Meterial_Idx_4_Cnt, ref list, ref countList);
        AddItemInfo(allClearRewardInfo.Meterial_Idx_5, allClearRewardInfo.Meterial_Idx_5_Cnt, ref list, ref countList);
        allClear._RewardModel.SetItem(list.ToArray(), countList.ToArray(), eBattleModeType.Non);
    }
    /// <summary>
    /// Keeps each id paired with its count, dropping both when the id is 0.
    /// </summary>
    private void AddItemInfo(int index, int count, ref List<int> idxList, ref List<int> countList)
    {
        if (index != 0)
        {
            idxList.Add(index);
            countList.Add(count);
        }
    }

    private void CreateSweepPopup()
    {
        GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopSurvivalSweep);
        UIPopSurvivalSweepConfirm confirm = go.GetComponent<UIPopSurvivalSweepConfirm>();
        // The confirm button calls SendPacketSweep, so all sweep checks run only after the user
        // confirms.
        confirm.Setup(SendPacketSweep);
    }
    private void CreateResetPopup()
    {
        GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopSimpleSurvivalReset);
        UISimpleSurvivalResetPopup confirm = go.GetComponent<UISimpleSurvivalResetPopup>();
        confirm.Setup(ResetCallBack);
    }
    private void ResetCallBack(bool isOk)
    {
        // On cancel nothing happens. On OK the refresh matches the sweep path, but without a
        // reward popup or all-clear effect.
        if (isOk)
        {
            Network.ServerControl._RealServer.SurvivalReset((resultProc) =>
            {
                _currentStageStep = QueryData._SurvivalInfo.Get_CurrentStageStep();
                _surVivalLobbyBase.EnemySetting(null, EnemyListToArrayList(), BtnPopUpBack);
                _surVivalLobbyBase.SetEnemyDeadLive();
                _surVivalLobbyBase.PlayerSetting(null);
                SetMap();
                SetMinimap();
                UpdateUI();
            });
        }
    }
    private void UpdateUI()
    {
        SetSweepCount(QueryData._SurvivalInfo.GetSweepCount());
        SetTryClearCount(QueryData._SurvivalInfo.GetResetCount());
        SetSurvivalPoint(QueryData._SurvivalInfo.GetSurvivalPoint());
        // Exactly one of the two reset images is active, depending on whether any resets remain.
        BLUtils.SetGameObjectActive(_btnResetEnable, QueryData._SurvivalInfo.GetResetCount() != 0);
        BLUtils.SetGameObjectActive(_btnResetDisble, QueryData._SurvivalInfo.GetResetCount() == 0);
    }
}
