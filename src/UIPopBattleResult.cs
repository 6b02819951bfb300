/*
 * Builds the post-battle result popup: Start reads the stored battle result and branches into a
 * win or lose layout. On a win it snapshots heroes and team before rewards are applied and fills
 * the drop-item grid. OnStartGagueDirect later applies the stage rewards to the query data,
 * rebuilds the hero list from the updated data and animates the experience and gold counters from
 * the old values to the new ones. The Btn handlers then replay the stage or leave to other
 * screens. Subclasses override the virtual steps to change which parts run.
 */
using UnityEngine;
using System.Collections.Generic;
using PacketModel;
using DataForm;
using System;
using QueryForm;
using Network;

using DataTable;
using UIDataModel;
using EventSystem;
using StaticFunction;
using Stage_Reward = DataTable.Stage_Reward;
using Hero_Dungeon_Base = DataTable.Hero_Dungeon_Base;
using Balance = DataForm.Balance;

public class UIPopBattleResult : UIBaseModel
{
    #region Variable
    //win
    public List< GameObject >   _groupWins;
    public GameObject _groupLose;

    /// <summary>
    /// Hero face icons, level-up marks, experience counters and experience sliders are indexed in
    /// parallel with _playerList, so each list needs at least as many entries as there are heroes
    /// shown.
    /// </summary>
    public List< UnitIconModelBase > _unitFaceInfo = new List< UnitIconModelBase >();
    public List< GameObject >   _isLvUp = new List< GameObject >();  
    public List<UITweenScore>   _unitExpLabel = new List<UITweenScore>();
    public List<UITweenSliderGague> _unitExpSlider = new List<UITweenSliderGague>();

    //공통
    public UILabel          _labelTeamCurLv;
    public GameObject       _unitUiObjectPrefabs;
    public GameObject       _itemUiObjectPrefabs;
    public GameObject       _attachItemAnchor;
    public UIGrid           _grid;
    public UITweenScore     _tweenScoreExp;
    public UITweenScore     _tweenScoreGold;
    public Camera           _camera;
    public UISprite         sprLargeFace;
    public UITweenSliderGague _expSlider;
    

    public UnityEngine.Animator _resultAnim;
    public SkeletonAnimation _loseGirl;

    public UILabel          _teamExpNumber;

    public GameObject _objBonusEvent;
    public List<GameObject> _bnousEventHeroMarkList;
    public List<UILabel> _bnousEventHeroMarkLableList;

    public GameObject _objBonusEvent2;
    public UILabel _lblBonusValue2;
    /// <summary>
    /// Optional; SetClearInfo does nothing when it is not assigned.
    /// </summary>
    public UIPvEBattleClearInfo clearInfo;

    protected int _stageIdx;

    private eBattleResult _battleResult;
    /// <summary>
    /// Team member data after the reward, taken from QueryData in SetupInfoData; _beforeMember
    /// holds the snapshot from before it.
    /// </summary>
    protected MemberInfo      _afterMember;
    protected MemberInfo      _beforeMember;

    protected DataForm.StageInfo _stageInfo;
    protected int _clearStar;



    /// <summary>
    /// Holds before-battle hero data after SetBeforeHeroInfo, and is replaced by after-battle data
    /// in SetAfterHeroInfo; the team icons and sliders read whichever set it holds at the time.
    /// </summary>
    protected List<SubMemberHeroInfo> _playerList = new List<SubMemberHeroInfo>();
    private string _tempDevMsg = string.Empty;

    /// <summary>
    /// Shares the same dictionary object as QueryData._StageInfo._itemInfoDic, so UpdateQueryData
    /// clearing that one also empties this.
    /// </summary>
    public Dictionary<int , SubItemInfo>    _ItemInfoDic = new Dictionary<int, SubItemInfo>();
    #endregion
    #region Unity Func.
    /// <summary>
    /// Hero state captured before the rewards are applied; SetAfterHeroInfo matches heroes by
    /// hero_no against it to work out gained experience and level-ups.
    /// </summary>
    protected List<SubMemberHeroInfo> _beforeHeroInfos      = new List<SubMemberHeroInfo>();
    #region Initialize
    void Start()
    {
        Setup( GameData._battleResultData._battleResult );
    }
    /// <summary>
    /// CreateResult runs before the null check on the stage info, so the result layout is built
    /// even for an index with no table row; only the story-end flag depends on the row existing and
    /// being a normal or elite story stage.
    /// </summary>
    protected void Setup( eBattleResult battleResult )
    {
        _stageIdx = GameData._currentStageIdx;
        _stageInfo = GameData.GetTable<DataTable.StageInfo>().GetData(_stageIdx);
        _tempDevMsg = DataString.GetUIString("ui_string_building_info");

        _battleResult = battleResult;
        BattleStatisticsManager._Instance.GetData();
        CreateResult();

        if (_stageInfo == null)
        {
            return;
        }

        if(_stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Story_Normal || _stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Story_Elite)
        {
            GameData._IsStoryStageEnd = true;
        }
    }

    protected HeroInfoData GetHeroInfoData(long heroNo)
    {
        // Returns null when no hero in the query data has this hero_no, which callers treat as
        // "skip this hero".
        return QueryData._HeroInfo._HeroInfoDataList.Find(finder => finder._heroInfo.hero_no == heroNo);
    }
    #endregion

    #region WinLose Branch
    private bool IsWin()
    {
        return _battleResult == eBattleResult.Win;
    }

    protected virtual void CreateResult()
    {
        if( IsWin() )
        {
            SetupWin();

            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Battle_Win, 1.0f);
        }
        else
        {
            SetupLose();
        }
    }
    #endregion
    #region
    /// <summary>
    /// Order matters: grid and info data come first, DoBeforeInfoSet must fill _playerList before
    /// SetPlayerBackground looks up the leader in it.
    /// </summary>
    protected void SetupWin()
    {
        HideLose();
        SetupInfoData();
        CreatGrid();
        DoBeforeInfoSet();
        SetPlayerBackground();
        PlayResultAnimation();
        SetClearInfo();
    }

    protected virtual void PlayResultAnimation()
    {
        // The clip name carries the star count, e.g. 3 stars plays "Win_Star3", so the animator
        // needs a state for each possible count.
        string ani = string.Format("Win_Star{0}", GameData._battleResultData._clearStar);
        AnimatorWrapper.Play(_resultAnim, ani, 0);
    }

    protected virtual void DoBeforeInfoSet()
    {
        //시작 전 정보 세팅
        SetBeforeHeroInfo();
        SetBeforeTeamInfo();
    }



    #region 승리시 표시내역
    private void SetClearInfo()
    {

        if (null == clearInfo)
        {
            return;
        }

        clearInfo.SetClearInfo(_stageInfo);
    }


    /// <summary>
    /// Must be called after SetupWin has captured the before-state; UpdateQueryData has to run
    /// first so that the gold, hero and team updates below read the post-reward values.
    /// </summary>
    public void OnStartGagueDirect()
    {
        //튜토리얼
        SingletonMono<TutorialManager>.Instance.PlayPopBattleResultScene();

        //업데이트
        UpdateQueryData();
        SetupTeamGainGold();
        SetAfterHeroInfo();
        SetAfterTeamInfo();

        if (false == SingletonMono<TutorialManager>.Instance.IsNonTopMenuUpdate())
        {
            UIManager._Instance.UpdateTopMenu();
        }

        SetBonusEvent();
    }

    protected virtual void SetupInfoData()
    {
        // Old and current member info come from QueryData before UpdateQueryData runs, giving the
        // before and after pair SetupTeamExp compares.
        _beforeMember = QueryData._HeroInfo._OldMemberInfo;
        _afterMember = QueryData._HeroInfo._MemberInfo;

        _ItemInfoDic = QueryData._StageInfo._itemInfoDic;
    }

    private void SetTeamLvLabel(int level)
    {
        _labelTeamCurLv.text = BLUtils.GetLevelString(level);
    }

    private void HideLose()
    {
        BLUtils.SetGameObjectActive( _groupLose, false );
    }

    protected virtual void CreatGrid()
    {
        foreach (DropItem itemInfo in QueryData._StageInfo._stageDropItemList)
        {
            GameObject    ui_Object         = BLUtils.CopyGameObjectWithParent(_itemUiObjectPrefabs, _attachItemAnchor);
            UIItemObject  uiIemObject       = ui_Object.GetComponent<UIItemObject>();
            // One item icon is copied under the anchor for each drop; the grid is repositioned
            // once after all are added.
            ItemHeader    itemHeader        = ItemHeader.GetItemHeader(itemInfo.item_index);

            uiIemObject.SetDataBattleResult(_stageInfo.Battle_Mode_Type_Idx, _camera, itemHeader, itemInfo.item_count, true);

          }

        _grid.Reposition();
    }

    private int CalcGainGold()
    {
        // Gold is the table reward for this stage and star count plus any event bonus, e.g. a base
        // of 1000 with no active event gives 1000 because GetBnousValue returns 0.
        int baseGold = GameData.GetTable<Stage_Reward>().GetStageRewardResultGold(_stageInfo.Stage_Idx, GameData._battleResultData._clearStar);
        int bnousGold = GetBnousValue(_stageInfo.Battle_Mode_Type_Idx, EventSystem.Reward_Inc_Type.Gold_Inc, baseGold);
        return baseGold + bnousGold;
    }

    protected virtual void SetupTeamGainGold()
    {
        _tweenScoreGold.StartCounter( CalcGainGold() );
    }


    private void UpdateQueryData()
    {
        // Applies reward items and hero changes to the cached player data, then clears the stage's
        // pending lists so the same reward is not applied twice by a later call.
        QueryData._HeroInfo.UpdateItem(QueryData._StageInfo._itemInfoDic, QueryForm.ItemUpdateType.Reward);
        QueryData._HeroInfo.UpdateMemberHeroInfo(QueryData._StageInfo._memberHeroList);
        QueryData._StageInfo.UpdateStageInfo(_stageIdx);
        QueryData._StageInfo._memberHeroList.Clear();
        QueryData._StageInfo._itemInfoDic.Clear();

    }

    #region Hero Info
    protected virtual void SetBeforeHeroInfo()
    {
        for ( int i = 0 ; i < GameData._heroInfoList.Count  ; ++i )
        {
            HeroInfoData playerInfo = GameData._heroInfoList[ i ];
            // The stage's non-entry hero is left out of the result display.
            if(isStoryHeroCheck(playerInfo._heroInfo.hero_seq))
            {
                continue;
            }

            HeroInfoData heroInfoInfo = GetHeroInfoData(playerInfo._heroInfo.hero_no);
            if(heroInfoInfo == null)
            {
                continue;
            }
            // The slider index follows GameData._heroInfoList, not the position in _playerList, so
            // skipped heroes leave their slider untouched.
            _unitExpSlider[i].SetSliderValue(heroInfoInfo.CalcExpSliderValue());
            _beforeHeroInfos.Add(heroInfoInfo._heroInfo);
            _playerList.Add(heroInfoInfo._heroInfo);
        }
    }

    bool isStoryHeroCheck(int heroIdx)
    {
        return _stageInfo.Not_Entry_Hero_Idx == heroIdx;
    }

    private void SetBeforeTeamInfo()
     {
        // All icons are hidden first, then only the first _playerList.Count are shown again, so
        // slots beyond the party stay hidden.
        _unitFaceInfo.ForEach(obj=>
        {
           ((UnitIconModelBase)obj).gameObject.SetActive(false);
        });

        for (int i = 0; i < _playerList.Count; ++i)
        {
            _unitFaceInfo[i].gameObject.SetActive(true);
            _unitFaceInfo[i].Setup((eUnitName)_playerList[i].hero_seq,
                (ePromotion)_playerList[i].hero_grade,
                _playerList[i].hero_star,
                BLUtils.GetLevelString(_playerList[i].hero_level));
            _isLvUp[i].SetActive(false);
            _unitFaceInfo[i].SetHeroFaceAni((eUnitName)_playerList[i].hero_seq, true);
        }
    }
    #endregion

    #region Team Info
    private void SetupTeamExp(MemberInfo currentInfo, MemberInfo oldMemberInfo, bool isRunCountingAni = false)
    {
        // Experience is shown relative to the current level band: e.g. level 5 with table totals
        // 1000 at level 5 and 1500 at level 6, and 1200 exp, gives 200 / 500 and a slider of 0.4.
        Model.Team_Exp_Info expInfo      = GameData.GetTable<ExpTeam>().GetData(currentInfo.level + 1);
        Model.Team_Exp_Info expOldInfo   = GameData.GetTable<ExpTeam>().GetData(currentInfo.level);

        int current_exp = currentInfo.exp - expOldInfo.Team_Exp;
        int max_exp     = expInfo.Team_Exp - expOldInfo.Team_Exp;

        // A zero-width band yields 0 instead of dividing by zero.
        float sliderValue = (max_exp != 0) ? current_exp / (float)max_exp : 0.0f;

        if( isRunCountingAni )
        {
            // The counter shows the experience gained this battle, current total minus old total,
            // while the slider tweens from its present value to the new fill.
            _tweenScoreExp.StartCounter( ( currentInfo.exp - oldMemberInfo.exp ));
            if(_expSlider != null)
            {
                _expSlider.Set( _expSlider.GetSliderValue(), sliderValue );
            }
        }
        else
        {
            _tweenScoreExp._Value = current_exp;
            if(_expSlider != null)
            {
                _expSlider.SetSliderValue(sliderValue);
            }
        }

        string expLabel = string.Format("{0} / {1}", BLUtils.SetCommaString(current_exp), BLUtils.SetCommaString(max_exp));
        _teamExpNumber.text = expLabel;

    }
    #endregion
    #endregion

    #region Hero Info
    private void SetAfterHeroInfo()
    {
        // Rebuilds _playerList from the updated query data, keeping only heroes that also have a
        // before snapshot.
        _playerList.Clear();
        for ( int i = 0 ; i < GameData._heroInfoList.Count  ; ++i )
        {
            //gameData 의 유저 정보
            HeroInfoData _playerInfo = GameData._heroInfoList[ i ];
            if(isStoryHeroCheck(_playerInfo._heroInfo.hero_seq))
            {
                continue;
            }

            HeroInfoData afterHero = GetHeroInfoData(_playerInfo._heroInfo.hero_no);
            if(afterHero == null)
            {
                continue;
            }
            SubMemberHeroInfo beforeHero = _beforeHeroInfos.Find(obj => obj.hero_no == afterHero._heroInfo.hero_no);
            if(beforeHero == null)
            {
                continue;
            }
            // Gained experience is the raw difference of stored totals, and any level change
            // counts as a level-up.
            afterHero._heroInfo._gainExp = (int)(afterHero._heroInfo.hero_exp - beforeHero.hero_exp);
            afterHero._heroInfo._isLevelUp = !(afterHero._heroInfo.hero_level == beforeHero.hero_level);


            _playerList.Add(afterHero._heroInfo);
        }
    }

    public void SetHeroExpLabel(int index , int gainExp)
    {
        _unitExpLabel[index].Init();
        _unitExpLabel[index].StartCounter(gainExp);
    }

    protected virtual void SetAfterTeamInfo()
    {
        for (int i = 0; i < _playerList.Count; ++i)
        {
            //플레이어 처리 부분
            _unitFaceInfo[i].Setup((eUnitName)_playerList[i].hero_seq,
                (ePromotion)_playerList[i].hero_grade,
                _playerList[i].hero_star,
                BLUtils.GetLevelString(_playerList[i].hero_level));


            // Level-up heroes fill their slider to 1.0 first, then OnFinshTweenSlider restarts it
            // from 0 to the fill for the new level; others tween straight to the new fill.
            _isLvUp[i].SetActive(_playerList[i]._isLevelUp);

            HeroInfoData findHeroInfo = GetHeroInfoData(_playerList[i].hero_no);
            if (_playerList[i]._isLevelUp == true)
            {
                _unitExpSlider[i].Set(_unitExpSlider[i].GetSliderValue(), 1.0f,OnFinshTweenSlider,i);
            }
            else
            {
                _unitExpSlider[i].Set(_unitExpSlider[i].GetSliderValue(), findHeroInfo.CalcExpSliderValue());
            }
            SetHeroExpLabel(i , _playerList[i]._gainExp);
            
        }

        SetTeamLvLabel(_afterMember.level);
        SetupTeamExp(_afterMember, _beforeMember, true);
    }

    /// <summary>
    /// group is the _playerList index passed through the slider's finish callback; the callback is
    /// cleared before the second tween so it does not fire again.
    /// </summary>
    public void OnFinshTweenSlider(int group)
    {
        HeroInfoData findHeroInfo = GetHeroInfoData(_playerList[group].hero_no);
        _unitExpSlider[group].ClearOnFinished();
      
        _unitExpSlider[group].Set(0.0f, findHeroInfo.CalcExpSliderValue());
        
    }

    

    #endregion


    #region
    private void SetPlayerBackground()
    {
            // The large illustration is set only when the leader is in the displayed hero list and
            // the sprite is assigned.
            SubMemberHeroInfo leaderInfo = _playerList.Find(obj => obj.hero_no == GameData._leaderHeroIdx);
         
            if(null != sprLargeFace && null != leaderInfo)
            {
                BLUtils.SetHeroIllustSprite(sprLargeFace,(eUnitName)leaderInfo.hero_seq);
            }
        
    }
    #endregion Job Icon
    #endregion

    #region Lose
    private void HideWin()
    {
        _groupWins.ForEach(obj =>
        {
            obj.SetActive(false);
        });
    }
    
    protected void SetupLose()
    {
        HideWin();
        // On a loss only the current member info is stored; no reward is applied and no gauge
        // animation runs here.
        _beforeMember = QueryData._HeroInfo._MemberInfo;

        AnimatorWrapper.Play(_resultAnim, "lose", 0);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Battle_Lose, 1.0f);
        int voiceIndex = BLUtils._Random.Next(70010, 70011);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(voiceIndex, 1.0f, false);

        // Any running tutorial is stopped on a loss.
        SingletonMono<TutorialManager>.Instance.StopTutorial();
    }
    #endregion

   

    #region Btn
    public void BtnGo_GearEnchantment()
    {
        // Each of these enchantment and skill buttons only shows a dialogue with the string loaded
        // in Setup.
        BLUtils.CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_Error, _tempDevMsg);
    }

    public void BtnGo_WeaponEnchantment()
    {
        BLUtils.CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_Error, _tempDevMsg);
    }

    public void BtnGo_SkillLevelUp()
    {
        BLUtils.CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_Error, _tempDevMsg);
    }

    public void BtnGo_SymbolsEnchantment()
    {
        BLUtils.CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_Error, _tempDevMsg);
    }

    public void BtnGo_AccessoryEnchantment()
    {
        BLUtils.CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_Error, _tempDevMsg);
    }

    public void BtnGo_Statistics()
    {
        // Opens the battle statistics popup as a child of this popup, passing the stage's time
        // value.
        GameObject resObj = BLUtils.CreateGameObjectWithParent(this.gameObject, ConstValues.ResName._resPopBattleStatsForPVE);
        UIStaticsticsForPVEAndAreanPop popBS = resObj.GetComponent<UIStaticsticsForPVEAndAreanPop>();
        popBS.Setup(_stageInfo.Stage_Time);
    }

    public virtual void BtnGo_ReplayThisStage()
    {
        DataForm.StageInfo stage = GameData.GetTable<DataTable.StageInfo>().GetData(_stageIdx);

        // Hero dungeon stages need a remaining play count; with none left a notice is shown and no
        // server call is made.
        if(stage.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon_Book || stage.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon)
        {
            int remainCount = QueryData._HeroDungeonInfo.RemainCount(stage.Stage_Idx);
            int heroIdx = GameData.GetTable<Hero_Dungeon_Base>().GetHeroIdx(_stageIdx);
            if(remainCount <= 0)
            {
                CreatePopNotice.LessHeroDungeonPlayCount();
                return;
            }
            // The scene change happens only in the server callback, after the start request
            // succeeds.
            ServerControl._RealServer.HeroDungeonStart(_stageIdx, heroIdx, obj =>
            {
                MoveScene(stage.Battle_Mode_Type_Idx);
            });
        }
        else
        {
            ServerControl._RealServer.StageStart(_stageIdx, obj => 
            {
                MoveScene(stage.Battle_Mode_Type_Idx);
            });
        }
    }


    protected void MoveScene(eBattleModeType mode)
    {
        // Builds the party for the next run: the stage's non-entry hero keeps its GameData entry,
        // every other hero is swapped for its updated query data entry.
        List<HeroInfoData> playList = new List<HeroInfoData>();
        GameData._heroInfoList.ForEach(startPlayer =>
        {
            if(isStoryHeroCheck(startPlayer._heroInfo.hero_seq))
            {
                playList.Add(startPlayer);
            }
            else
            {
                HeroInfoData findHeroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(finder => finder._heroInfo.hero_no == startPlayer._heroInfo.hero_no);
                playList.Add(findHeroInfo);
            }
        });
        // 시작 유닛 설정
        GameData.SetupGameInfo(_stageIdx, GameData._leaderHeroIdx, playList);

        // When a scenario is in use, its opening is hooked to run once loading finishes.
        if (SingletonScene<ScenarioController>.Instance.IsUseScenario() == true)
            NormalLoading._OnLoadFinsh = SingletonScene<ScenarioController>.Instance.PlayScenario_Begin;

        SceneLoader.LoadScene(UIManager._Instance.GetBattleScene(mode));
    }

    public virtual void BtnGo_StageSelect()
    {
        if (false == BLUtils.CheckButtonCoolTime())
        {
            return;
        }

        int openStageIdx = (int)GameData.GetBalanceTableValueByFloat(Balance.Open_Stage_Index);
        // When the last played stage equals the open stage index from the balance table, it is
        // stepped back by one before the map is rebuilt.
        if (PlayerPrefsKey._LastPlayStageIndex == openStageIdx)
        {
            PlayerPrefsKey._LastPlayStageIndex = openStageIdx - 1;
        }

        UIManager._Instance.CreateNextMapExploreWithMapStageInfo();
        SceneLoader.LoadScene(eBLSceneName.UIPopLoading);
    }

    public void BtnGo_MapSelect()
    {
        ReSetBackKey();
      
        // For hero dungeons the dungeon info is refreshed from the server and the hero stage UI is
        // created inside the callback; the loading scene below is requested right after the
        // request is sent, not from the callback.
        if(_stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon_Book || _stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon)
        {
            ServerControl._RealServer.HeroDungeonInfo(obj =>
            {
                int heroIdx = GameData.GetTable<Hero_Dungeon_Base>().GetHeroIdx(_stageIdx);
                SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby);
                UIManager._Instance.CreateHeroStage(heroIdx);
            });
        }
        else
        {

            UIManager._Instance.CreateUI(eUIPopUpContent.Explore);
        }
      
        SceneLoader.LoadScene(eBLSceneName.UIPopLoading);
    }

    

    public void Btn_HeroUpgrade()
    {
        if(gameObject)
        {
            gameObject.SetActive(false);
        }
        ReSetBackKey();
        // Opens hero info for the first entry of GameData._heroInfoList.
        UIManager._Instance.CreateHeroInfo(GameData._heroInfoList[0]);
        
        SceneLoader.LoadScene(eBLSceneName.UIPopLoading);
    }

    #endregion

    #region 보너스 이벤트


    /// <summary>
    /// Does nothing without the bonus panel, and hides it when the battle mode has no bonus event;
    /// otherwise every hero mark is reset before each shown hero gets its experience bonus text.
    /// </summary>
    public virtual void SetBonusEvent()
    {

        if (null == _objBonusEvent)
        {
            return;
        }

        eBattleModeType battleType = _stageInfo.Battle_Mode_Type_Idx;

        // EVENT 
        if(QueryData._EventInfo.IsExistBonusEvent(battleType) == false)
        {
            _objBonusEvent.SetActive(false);
            return;
        }

        _objBonusEvent.SetActive(true);

        _bnousEventHeroMarkList.ForEach(o =>
        {
            o.SetActive(false);
        });

        _bnousEventHeroMarkLableList.ForEach(o =>
        {
            o.text = string.Empty;
        });

        for(int i = 0; i<_playerList.Count; ++i)
        {
            // Heroes beyond the number of mark labels get no mark.
            if(i >= _bnousEventHeroMarkLableList.Count)
            {
                continue;
            }
            SetEventObject(battleType, EventSystem.Reward_Inc_Type.Hero_Exp_Inc, _bnousEventHeroMarkLableList[i], _bnousEventHeroMarkList[i]);
        }
        // The gold bonus uses the second panel and label.
        SetEventObject(battleType, EventSystem.Reward_Inc_Type.Gold_Inc, _lblBonusValue2, _objBonusEvent2);
    }

    /// <summary>
    /// 해당 화면용 강제 셋
    /// </summary>
    /// <param name="battleType"></param>
    /// <param name="label"></param>
    protected void SetEventObject(eBattleModeType battleType, EventSystem.Reward_Inc_Type eventIncType, UILabel label, GameObject eventGameobject = null)
    {
        // A null label returns before the object is touched; an empty output string hides the
        // object instead of showing a blank mark.
        string outPutStr = QueryData._EventInfo.GetOutputString(battleType, eventIncType);
        if (null == label)
        {
            return;
        }
        if (false == string.IsNullOrEmpty(outPutStr))
        {
            label.text = outPutStr;

            BLUtils.SetGameObjectActive(eventGameobject, true);
        }
        else
        {
            BLUtils.SetGameObjectActive(eventGameobject, false);
        }
    }

    #endregion

    /// <summary>
    /// Returns 0 when the mode has no bonus event or no entry for this reward type; otherwise the
    /// table's math type and value are applied to the base and truncated to int.
    /// </summary>
    private int GetBnousValue(eBattleModeType battleType, EventSystem.Reward_Inc_Type eventIncType , int baseValue)
    {
        //EVENT
        if (QueryData._EventInfo.IsExistBonusEvent(battleType) == false)
        {

            return 0;
        }
        EventDoubleContentsInfo bonusEvent = QueryData._EventInfo.GetDoubleEventInfo(battleType , eventIncType);
      
        if(null == bonusEvent)
        {
            return 0;
        }
        return (int)StatMath.CalcMathTypeValue((eMathType)bonusEvent.val_type_idx , baseValue , bonusEvent.val_type_value);
    }

    /// <summary>
    /// Clears every stacked popup and the back-key stack before leaving the result screen.
    /// </summary>
    private void ReSetBackKey()
    {
        UIPopUpStack.AllClearPopUps();
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
    }
    #endregion
}
