/*
 * Runs the hero star-upgrade page. Setup reads the hero's current grade and the grade after it
 * from the star table. It shows details for the next grade through UpdateInfo, builds the step row
 * for the current star and checks for the final grade. The step row calls UpdateInfo whenever a
 * slot is clicked, so the stats, cost, skills, button state and war point follow the chosen grade,
 * and _selectedStarInfo remembers that grade for the disabled button. BtnUpgrade sends the upgrade
 * for the hero and builds its popups from _nextStarInfo, not from the selected slot, then rebuilds
 * the page through Setup. Other handlers cover acquisition paths, soul-stone exchange and preview.
 */
using System.Collections.Generic;
using UnityEngine;
using DataForm;
using Model;
using Network;
using DataTable;
using Leader_Skill_Table = DataTable.Leader_Skill_Table;

/// <summary>
/// 영웅 승급 창 메니져.
/// </summary>
public class UIPopHeroGradeManager : UIContentPage {

    /// 승급 버튼
    public GameObject _btnUpgrade;
    /// 승급 버튼 비활성
    public GameObject _btnDisabelUpgrade;
    /// 영웅 최종 승급이 아닌 단계
    public GameObject _notFinalStarGrade;
    /// 성급 최종 단계에 도달했을 경우
    public GameObject _finalStarGrade;
    /// 도감에서 승급이 완료된 상태
    public GameObject _buildupDone;

    /// 영웅 진화 버튼
    public UIButtonHeroInfo _btnNoti;

    /// 성급 정보 필드
    public List<UIGradeStarContent> _starModelList;
    /// 성급 스텟 표시 필드.
    public UIHeroGradeProperty _statProperty;
    /// 성급 스킬 표시 필드
    public List<UIHeroGradeSkilll> _skillInfo;

    /// 승급 정보
    public UILabel _stoneInfo;
    /// 승급시 소모 골드
    public UILabel _goldCost;
    /// 현재 성급 정보
    public UIGradeInfo _currentGradeStep;
    /// 점수 판달 표시 필드
    public UITweenScore _warPoint;

    QueryForm.HeroInfoData _currentHeroInfo;                     // 현재 영웅 정보
    /// <summary>
    /// The grade the hero holds now, taken from hero_star.
    /// </summary>
    Model.Hero_StarGrade_Base _currentStarInfo;                 // 현재 정보
    /// <summary>
    /// The grade directly after the current one, used by the upgrade and the gold refresh.
    /// </summary>
    Model.Hero_StarGrade_Base _nextStarInfo;                    // 다음 승급 정보
    /// <summary>
    /// The last grade passed to UpdateInfo or SetupBtn, which BtnDisableUpgrade checks to explain
    /// why the upgrade is blocked.
    /// </summary>
    Model.Hero_StarGrade_Base _selectedStarInfo;                // 선택된 승급 정보
    /// <summary>
    /// Rebuilt on every SetWarPoint call.
    /// </summary>
    UnitStat _stats;                                             // 유닛 스탯

    /// <summary>
    /// 영웅 상세 페이지 데이터 획득 방식
    /// </summary>
    public enum eHeroGetType
    {
        /// <summary>
        /// 영웅 던전
        /// </summary>
        heroDungeon = 0,
        /// <summary>
        /// 뽑기
        /// </summary>
        gacha = 1,
        /// <summary>
        /// 진영전 상점
        /// </summary>
        shopArena = 2,
        /// <summary>
        /// 생존전 상점
        /// </summary>
        shopSurvival = 3,
        /// <summary>
        /// 협곡전 상점
        /// </summary>
        shopMoba = 4,
        /// <summary>
        /// 길드전 상점
        /// </summary>
        shopGuild = 5,

        max = 6
    }

    /// <summary>
    /// 초기화
    /// </summary>
    public override void Init(eHeroInfoContentPage page)
    {
        base.Init(page);
    }



    /// <summary>
    /// 화면 표시 영웅 정보 설정
    /// </summary>
    /// <param name="data"></param>
    public override void Setup(QueryForm.HeroInfoData data, eItem_Parts_Idx parts = eItem_Parts_Idx.non)
    {
        _currentHeroInfo = data;
        _currentStarInfo = GameData.GetStarInfoTable().GetData(data._heroInfo.hero_star);
        _nextStarInfo = GameData.GetStarInfoTable().GetNext(data._heroInfo.hero_star);

        // The detail view starts on the next grade, and slot clicks later call UpdateInfo with
        // other grades.
        UpdateInfo(_nextStarInfo);
        ActiveStarContent(_currentHeroInfo);

        // This runs after UpdateInfo, so the final-grade check decides _buildupDone last, over the
        // value SetupBtn wrote.
        CheckFinalGrade();
    }

    public override void UpdateGoldToRefreshUI()
    {
        // After gold changes, the cost and button are refreshed against _nextStarInfo, not against
        // the selected grade.
        SetupCost(_nextStarInfo);
        SetupBtn(_nextStarInfo);
    }
    void SetWarPoint()
    {
        CreateStat();
        _warPoint.Init();

        // A new UnitStat is built, the counter is reset, and it then counts up to the new war
        // point.
        _warPoint.StartCounter(GetWarPoint());
    }

    void CreateStat()
    {
        // Built only from the hero's present data, so the war point shows the hero as it is and
        // not the selected grade.
        _stats = new UnitStat((eUnitName)_currentHeroInfo._heroInfo.hero_seq, _currentHeroInfo, true);
    }

    public int GetWarPoint()
    {
        return _stats.CalcWarPoint();
    }

    /// <summary>
    /// 최종 영웅 승급 확인
    /// </summary>
    void CheckFinalGrade()
    {
        bool isFinal = IsFinalGradeStar();
        _buildupDone.SetActive(isFinal);
        _finalStarGrade.SetActive(isFinal );
    }

    /// <summary>
    /// 화면에 보여지는 성급 정보 (1등급 1단계와 세개의 단계 뷰를 보여줌)
    /// </summary>
    /// <param name="targetHero"></param>
    void ActiveStarContent( QueryForm.HeroInfoData targetHero )
    {
            _starModelList.ForEach( (obj)=> 
            {
                obj.SetActive(false);
            });

            // Stars count from 1, so star 1 uses entry 0, and the list needs one entry per star.
            _starModelList[_currentStarInfo.Star-1].Setup( targetHero, UpdateInfo);
    }

    /// <summary>
    /// 승급시켜야할 (현제 보여지는 유닛 정보를 갱신시킴.)
    /// </summary>
    void UpdateInfo(Model.Hero_StarGrade_Base next)
    {
        _statProperty.Setup(_currentHeroInfo, next);
        SetupInfo(next);
        SetupCost(next);
        SetupSkillInfo(next);
        SetupBtn(next);
        // Stored again after SetupBtn has already set the same value.
        _selectedStarInfo = next;

        SetWarPoint();
    }

    void SetupInfo(Model.Hero_StarGrade_Base next)
    {
        // A grade at star 4, step 0 reads 4-0.
        _currentGradeStep.Setup(string.Format("{0}-{1}", next.Star, next.Step) );
    }

    bool IsGetPassive(Model.Hero_StarGrade_Base starInfo)
    {
        // A slot value of 0 means the grade unlocks no passive skill.
        return starInfo.Open_Passive_Skill_Slot > 0;
    }

    /// <summary>
    /// 승급 비용 셋업
    /// </summary>
    /// <param name="next"></param>
    void SetupCost(Model.Hero_StarGrade_Base next)
    {
        _goldCost.text = BLUtils.SetCommaString(next.Gold_Cost);
        // The gold label is coloured by comparing the member's gold with the cost.
        BLUtils.SetCostColor(_goldCost, QueryData._HeroInfo._MemberInfo.gold, next.Gold_Cost);

        int ownCount = BLUtils.GetSoulHaveCount(_currentHeroInfo._heroInfo.hero_soul_water);
        int needCount = next.SoulStone_Cost;

        // Reads owned/needed, so owning 1200 when 500 are needed shows 1,200/500.
        _stoneInfo.text = string.Format("{0}/{1}", BLUtils.SetCommaString(ownCount), BLUtils.SetCommaString(needCount));
        BLUtils.SetCostColor(_stoneInfo, ownCount, needCount);
    }

    void SetupSkillInfo(Model.Hero_StarGrade_Base next)
    {
        eUnitName unitName = (eUnitName)_currentHeroInfo._heroInfo.hero_seq;
        Leader_Skill_Table leaderSkilTable = GameData.GetTable<Leader_Skill_Table>();
        DataForm.PassiveSkill leaderSkill = leaderSkilTable.GetPSkill(unitName, next.Star);
        bool isLoadedLeaderSkill = false;
        bool isLoadedPassiveSkill = false;

        // Each row is hidden first. The first row takes the leader skill when the grade is step 0
        // and that star has one, and the next row takes the grade's passive if it unlocks one. At
        // grade 4-0 with both, row 0 shows the leader skill and row 1 the passive; any later rows
        // stay hidden.
        for (int i = 0; i < _skillInfo.Count; i++)
        {
            _skillInfo[i].Hide();

            if(next.Step == 0 && leaderSkill != null && !isLoadedLeaderSkill)
            {
                isLoadedLeaderSkill = true;
                _skillInfo[i].SetupLeaderSkill(unitName, leaderSkill.Hero_PSkill_Idx, next.Star);
            }
            else if (IsGetPassive(next) && !isLoadedPassiveSkill)
            {
                isLoadedPassiveSkill = true;
                _skillInfo[i].SetupPassive(unitName, (eSkillSlot)next.Open_Passive_Skill_Slot);
            }
        }
    }

    /// <summary>
    /// 승급 가능 여부에 따른 버튼 설정. 확인 완료 조건식과 비용 조건식 합침.
    /// </summary>
    /// <param name="next"></param>
    void SetupBtn(Model.Hero_StarGrade_Base next)
    {
        _selectedStarInfo = next;

        eCheckStatus result = CanStarUpgrade(next);

        // Only the enable status shows the active button, and the disabled button covers every
        // other status.
        _btnUpgrade.SetActive(result == eCheckStatus.enable);
        _btnDisabelUpgrade.SetActive(!(result == eCheckStatus.enable));
        // These two objects are always set to opposite states here, both keyed on buildUpFinshed.
        _notFinalStarGrade.SetActive(!(result == eCheckStatus.buildUpFinshed));
        _buildupDone.SetActive(result == eCheckStatus.buildUpFinshed);

        // The notice mark on the evolution button shows whenever an upgrade is possible.
        _btnNoti.SetNotice(result == eCheckStatus.enable);
    }

    /// <summary>
    /// 성급 상승 체크
    /// </summary>
    /// <param name="next"></param>
    /// <returns></returns>
    eCheckStatus CanStarUpgrade( Model.Hero_StarGrade_Base next )
    {
       // The status is judged from the current grade toward the given target, using the hero's
       // soul value.
       return  UIContentChecker.CheckStarUpgradeAble(_currentStarInfo, next, _currentHeroInfo._heroInfo.hero_soul_water);
    }

    /// <summary>
    /// 승급 버튼.
    /// </summary>
    public void BtnUpgrade()
    {
        // 비용 처리 및 승급


        float[] addStat = _statProperty.GetStatIncreaseValue(_currentHeroInfo, _nextStarInfo);

        // addStat is computed before this call by comparing the current grade with _nextStarInfo,
        // and the reply callback below uses it.
        ServerControl._RealServer.HeroStarUpgrade(_currentHeroInfo._heroInfo.hero_no, (string result) => 
        {
            // The string fills {0} and {1} with the next star and {2} with its step.
            string message = DataString.GetUIString("ui_star_grade_end_info", "{0}", BLUtils.SetCommaString(_nextStarInfo.Star), "{1}", BLUtils.SetCommaString(_nextStarInfo.Star), "{2}", BLUtils.SetCommaString(_nextStarInfo.Step));

            // A star change plays the evolution director and posts a chat notice. A grade that
            // unlocks a passive shows a skill reward popup, and any other grade shows the stat
            // gain.
            if (_nextStarInfo.Star > _currentStarInfo.Star)
            {
                CreateStarGradeDirector();
                //  채팅으로 알려줄 내용.
                UIManager._Instance.SendHeroNotice(eChatStartType.Ev_Star_Grade, _nextStarInfo.Star, _currentHeroInfo._heroInfo.hero_seq, QueryData._HeroInfo._MemberInfo.vip_level);
            }
            else if (_nextStarInfo.Open_Passive_Skill_Slot > 0)
            {
                SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.LevelUp, 1f);
                UIPopRewardGet popReward = UIManager._Instance.CreateRewardPop(eRewardType.Skill, eRewardTitle.congratulations, null, UIPopup.ePopLayer.Layer_1);
                popReward._RewardModel.SetRewardComment(message, string.Empty, string.Empty);
                popReward._RewardModel.SetSkill((eUnitName)_currentHeroInfo._heroInfo.hero_seq, (eSkillSlot)_nextStarInfo.Open_Passive_Skill_Slot);
            }
            else
            {
                SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.LevelUp, 1f);
                UIPopRewardGet popReward = UIManager._Instance.CreateRewardPop(eRewardType.Stat, eRewardTitle.congratulations, null, UIPopup.ePopLayer.Layer_1);
                popReward._RewardModel.SetRewardComment(message, string.Empty, string.Empty);
                popReward._RewardModel.SetStat(addStat);
            }

            // Setup re-reads the current and next grades from _currentHeroInfo and rebuilds the
            // whole page.
            Setup(_currentHeroInfo);
            RefreshUI();
            UIManager._Instance.UpdateTopMenu();
            // The page's owner is told to refresh when it has supplied a callback.
            if(_refreshUICallBack != null)
                _refreshUICallBack(true);


            QuestProcessMgr.Check_HeroUpgrade_Complete(1, (int)eQuestClearType.Hero_Buildup);
        });
    }

    /// <summary>
    /// 승급 불가능일때 정보 표시
    /// </summary>
    public void BtnDisableUpgrade()
    {
        // Checks the selected grade, so the message matches the slot on screen. An enable status
        // brings up no popup.
        eCheckStatus result = CanStarUpgrade(_selectedStarInfo);

        if (result == eCheckStatus.lessHeroSoul)
        {
            CreatePopNotice.LessHeroSoul();
        }
        else if (result == eCheckStatus.lessGold)
        {
            CreatePopNotice.LessGold();
        }
        else if (result == eCheckStatus.buildUpFinshed)
        {
            CreatePopNotice.HeroStarBuildUpFinsh(); 
        }
        else if (result == eCheckStatus.NotBuildUpFinsh)
        {
            CreatePopNotice.HeroStarGradeBuildUpNotFinsh();
        }

    }

    /// <summary>
    /// 영웅 소울 봉인석 있을 경우 클릭
    /// </summary>
    public void OnClickSoulPiece()
    {
        // 영웅 획득 경로 클릭시 획득이 불가능한 상태 인경우
        // 보유하고 있는 영웅인지 판단.
        if (!QueryData._HeroInfo.HaveHero(_currentHeroInfo._heroInfo.hero_seq))
        {
            string errorMessage = DataString.GetUIString("hero_dungeon_enter_error");
            BLUtils.CreateDialoguePopInstance(errorMessage);
            return;
        }

        DataForm.BaseStats stats = GameData.GetTable<Stats>().GetData(_currentHeroInfo._heroInfo.hero_seq);

        Dictionary<eHeroGetType, string> dicPathInfo = new Dictionary<eHeroGetType, string>(){
        { eHeroGetType.heroDungeon, string.Empty },
        { eHeroGetType.gacha, "Hero_Get_Type_Gacha" },
        { eHeroGetType.shopArena, "Hero_Get_Type_Shop_Arena" },
        { eHeroGetType.shopSurvival, "Hero_Get_Type_Shop_Survival" },
        { eHeroGetType.shopMoba, "Hero_Get_Type_Shop_Moba" },
        { eHeroGetType.shopGuild, "Hero_Get_Type_Shop_Guild" }
        };

        // Type 0 goes straight to the hero dungeon, and the other types show a popup whose text
        // key comes from dicPathInfo.
        if(stats.Hero_Get_Type == 0)
        {
            MoveHeroDungeon();
        }
        else
        { 
            // The confirm callback is empty, so the popup only tells the player where the hero
            // comes from.
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Hero_Get_Type_Popup_Title"), DataString.GetUIString(dicPathInfo[(eHeroGetType)stats.Hero_Get_Type]),
                DataString.GetUIString("common_pop_button_ok_button"),
                (result)=>
                {
                }, true);
        }
        
    }

    /// <summary>
    /// 영웅 던전 이동.
    /// </summary>
    void MoveHeroDungeon()
    {
        // After the dungeon info arrives, the hero info screen is hidden and the stage view for
        // this hero is opened.
        ServerControl._RealServer.HeroDungeonInfo((obj) =>
        {
            UI.UIHeroInfoController._current.gameObject.SetActive(false);
            UIManager._Instance.CreateHeroStage(_currentHeroInfo._heroInfo.hero_seq, UIManager._Instance._UIParent);
        });
    }

    /// <summary>
    /// 소울 스톤 교환 클릭.
    /// </summary>
    public void OnClickSoulStoneChange()
    {
        // 소울 스톤 보유 여부 판단
        PacketModel.SubItemInfo perpectStone = QueryData._HeroInfo.GetItemPerpectStoneData();
        // A missing stone item counts as zero, which shows the no-stone message.
        int heroSoulStoneCount = (perpectStone != null) ? perpectStone.item_count : 0;
        if (heroSoulStoneCount == 0)
        {
            string soulNoMore = DataString.GetUIString("allround_soul_no_more");
            BLUtils.CreateDialoguePopInstance(soulNoMore);

            return;
        }

        GameObject obj = BLUtils.CreateGameObjectWithParent(UIManager._Instance._UIParent, ConstValues.ResName._resPopSoulStoneChange );
        UIPopSoulStoneChange control = obj.GetComponent<UIPopSoulStoneChange>();
        // The exchange popup calls SendSoulChangePacket with the chosen count.
        control.Setup(_currentHeroInfo._heroInfo.hero_soul_water, SendSoulChangePacket);
    }

    public void OnClickPreview()
    {
        UIManager._Instance.CreateHeroBookPreView((eUnitName)_currentHeroInfo._heroInfo.hero_seq);
    }



    void SendSoulChangePacket(int count)
    {
        ServerControl._RealServer.HeroSoulStoneChange(_currentHeroInfo._heroInfo.hero_soul_water, count, (string result) =>
        {
            // Refreshes the cost and button after the exchange, since the soul count may have
            // changed.
            UpdateGoldToRefreshUI();
        });
    }

    void CreateStarGradeDirector()
    {
        // 진화 모드
        GameObject obj = BLUtils.CreateGameObjectWithParent(UIManager._Instance._UIParent, ConstValues.ResName._resPopHeroEvloutionUp);
        UIPopHeroEvloution control = obj.GetComponent<UIPopHeroEvloution>();

        UIManager._Instance.UpdateTopMenu();
        // The top menu is updated and switched to battle style, and this page's parent is hidden
        // while the director plays.
        UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.Battle);
        _parent.SetActive(false);


        // The popup is set up for a star-grade rise, then created and confirmed in one step.
        control.Setup(_currentHeroInfo, UIPopHeroEvloution.ePopType.starGradeUp);
        control.Create();
        control.OnClickOk();
    }

    bool IsFinalGradeStar()
    {
        return GameData.GetStarInfoTable().IsFinalStarStep(_currentStarInfo);
    }
}
