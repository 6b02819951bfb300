/*
 * Drives the stage detail popup through components attached to UIPopStageInfo. SetUp stores the
 * root, builds the UI and then registers with the root. Building the UI fills hero slots via the
 * subclass's SetSavedHero, creates slot icons once, sums war points, toggles slots, and sets the
 * leader skill and element marks. Starting a stage checks the team through a bool callback, asks
 * the server, then stores game info, loads the battle scene and clears popups. The daily subclass
 * takes slots from saved dungeon data and counts remaining entries. It opens an element selection
 * when Element_Idx is 6 and shows several day marks when the stage element is max.
 */
using System;
using System.Collections.Generic;
using DataForm;
using DataTable;
using Network;
using PacketModel;
using UIDataModel;
using QueryForm;
using UnityEngine;

/// <summary>
/// 스테이지 상세정보 화면에 엑티비티를 부여
/// 서브클래스가 기존에 작성된 UIPopStageInfo 스크립트에 의존하도록 설계됨.
/// </summary>
public abstract class UI_Pop_StageInfoComp : MonoBehaviour
{
    /// <summary>
    /// The popup that holds the slot list, icons and labels. It is set in SetUp, and every other
    /// member reads it.
    /// </summary>
    protected UIPopStageInfo _root;

    #region set up

    public virtual void SetUp(UIPopStageInfo uiStageInfo)
    {
        // The root must be set before SetUI, because each setup step reads it.
        _root = uiStageInfo;

        SetUI();
        uiStageInfo.SetComponent(this);
    }

    /// <summary>
    /// Slots must be filled before icons are set up, and icons before war points are summed from
    /// them.
    /// </summary>
    protected void SetPlayers()
    {
        // Stage마다 다른 decouple
        SetSavedHero();

        CreateEmptyHeroSlot();
        SetSlot();
        SetOnOff();

    }

    protected void SetSavedHeroLocalData()
    {
        // Missing entries are padded with none up to three slots; a saved list that is already
        // long enough is left as it is. An empty slot is saved as player_min (UIPopSelectHero.SaveHeroSlot).
        int maxSlot = 3;
        // Maps saved player_min entries to none. For example, a saved list of A and player_min
        // becomes A and none, then is padded to A, none, none.
        _root._playerSlots = BLUtils.LoadUnitList(GetSaveKey()).ConvertAll(name => name == eUnitName.player_min ? eUnitName.none : name);

        // count is captured once, so exactly maxSlot - count entries are added; a longer list gets
        // none.
        for (int count = _root._playerSlots.Count, i = 0; i < maxSlot - count; i++)
        {
            _root._playerSlots.Add(eUnitName.none);
        }
    }

    /// <summary>
    /// Must fill _root._playerSlots with at least GetmaxSlot entries; index 0 is taken as the
    /// leader.
    /// </summary>
    protected abstract void SetSavedHero();

    protected virtual string GetSaveKey()
    {
        return string.Empty;
    }

    private void SetUI()
    {
        SetPlayers();
        SetUpLeaderSkill();
        SetUpElements();
    }

    #region set slot 0

    private eUnitName GetLeaderHeroName()
    {
        return _root._playerSlots[0];
    }

    private void SetUpLeaderSkill()
    {
        _root._leaderSkill.SetLeaderSkill(GetLeaderHeroName(), true);
    }

    #endregion set slot 0

    public virtual void SetUpElements()
    {
        SetElementSprite((eUnitElement)_root.GetStage().Element, _root._weekMarks[0]);
    }

    private void CreateEmptyHeroSlot()
    {
        // 클래스에 진입할 때 한번만 생성한다
        if (_root._PlayerHeroInfos.Count != 0)
            return;

        for (int i = 0; i < GetmaxSlot(); i++)
        {
            // One icon is copied per available slot under the matching parent, so
            // _heroIconSlotParent needs that many entries.
            var icon = BLUtils.CopyGameObjectWithParent(_root._heroSlotIcon, _root._heroIconSlotParent[i]);
            var root = icon.GetComponent<UnitIconModelBase>();
            root.Hide();
            // 리스트에 아이콘 루트 추가
            _root._PlayerHeroInfos.Add(root);
        }
    }

    private void SetSlot()
    {
        // 슬롯마다 셋업
        for (int index = 0; index < GetmaxSlot(); index++)
        {
            // Empty slots hide their icon; filled slots set up from the player's hero data for
            // that unit.
            if (_root._playerSlots[index] == eUnitName.none)
                _root._PlayerHeroInfos[index].Hide();
            else
            {
                HeroInfoData hero = QueryData._HeroInfo.FindHeroInfoUnitName((int)_root._playerSlots[index]);
                _root._PlayerHeroInfos[index].Setup(hero);
                _root._PlayerHeroInfos[index].SetHeroFaceAni(_root._playerSlots[index]);
            }
        }
    }

    /// <summary>
    /// 가능한 최대 슬롯 계산
    /// </summary>
    public virtual int GetmaxSlot()
    {
        return _root.GetTeamSlotCount();
    }

    private void SetOnOff()
    {
        int warpoint = 0;
        // Sums _WarPoint over all icons in the list and formats the total with commas.
        _root._PlayerHeroInfos.ForEach(obj => warpoint += obj._WarPoint);
        _root._warPoint.text = BLUtils.SetCommaString(warpoint);

        // Three fixed positions; position n is on when n is within the slot count. For example,
        // with 2 slots, positions 1 and 2 are on and 3 is off.
        for (int slot = 1; slot < 4; slot++)
        {
            int index = slot - 1;
            bool turnOn = slot <= GetmaxSlot();

            _root._OnObjects[index].SetActive(turnOn);
            _root._OffObjects[index].SetActive(!turnOn);
        }
    }

    #endregion set up

    #region start

    public virtual void BtnStartGame()
    {
        // 영웅의 수는 스테이지 정보를 전달 받은 각 상속 받은 객체들이 결정한다 

        // 조건에 따른 팝업창
        EnableCheckGameStart(enterAble =>
        {
            if (enterAble)
                StartStage();
        });
    }

    /// <summary>
    /// 팝업창을 깊게 확장하여 구현 할 수 있습니다.
    /// </summary>
    protected virtual void EnableCheckGameStart(Action<bool> enterAble)
    {
        eUnitName leaderHero = GetLeaderHeroName();
        // Without a leader, a notice is shown and the start is refused.
        if (leaderHero == eUnitName.none)
        {
            CreatePopNotice.NotSelectLeaderHero();
            enterAble(false);
            return;
        }

        var playersList = _root._playerSlots;

        int ableSlotCount = 0;
        
        playersList.ForEach(obj =>
        {
            if (obj != eUnitName.none)
                ableSlotCount += 1;
        });

        // Counts filled slots. If fewer than Hero_Entry_Num, the player's answer to a question
        // dialog decides. For example, 2 heroes against an entry number of 3 asks first.
        bool isNotEnoughStandard = ableSlotCount < _root.GetStage().Hero_Entry_Num;

        if (isNotEnoughStandard)
        {
            BLUtils.CreateDialoguePopQuestion(DataString.GetUIString("adventure_battle_not_hero_cnt")
                , (question) =>
            {
                enterAble(question);
            });

            return;
        }

       enterAble(true);
    }

    protected virtual void StartStage()
    {
        // The scene changes only from the server response callback.
        ServerControl._RealServer.StageStart(_root.GetStage().Stage_Idx,
            result =>
            {
                MoveScene();
            });
    }

    protected virtual void MoveScene(int stageIdxDef = 0)
    {
        var stageTable = GameData.GetTable<DataTable.StageInfo>();
        // Index 0 means the popup's current stage; any other index is looked up in the stage
        // table.
        var stageData = stageIdxDef == 0 ? _root.GetStage() : stageTable.GetData(stageIdxDef);

        // The leader number comes from slot 0. The player list skips empty slots and keeps slot
        // order.
        LoadBattleField(stageData.Battle_Mode_Type_Idx, stageData.Stage_Idx, GetLeaderHeroNo(), GetPlayerList());
        // 스택 클리어
        UIManager._Instance.ReleasePops();
        UIPopUpStack.AllClearPopUps();
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
    }

    private long GetLeaderHeroNo()
    {
        eUnitName unitName = _root._playerSlots[0];
        var info = QueryData._HeroInfo.GetHeroInfoData(unitName);
        // The leader's hero info must exist, since its hero_no is read directly.
        return info._heroInfo.hero_no;
    }

    protected List<HeroInfoData> GetPlayerList()
    {
        List<HeroInfoData> playerList = new List<HeroInfoData>();
        _root._playerSlots.ForEach(obj =>
        {
            if (obj != eUnitName.none)
                playerList.Add(QueryData._HeroInfo.GetHeroInfoData(obj));
        });

        return playerList;
    }

    private void LoadBattleField(eBattleModeType mode, int stageIdx, long playerNo,
        List<HeroInfoData> startPlayerInfoList)
    {
        // Game info is stored before the scene load is requested.
        GameData.SetupGameInfo(stageIdx, playerNo, startPlayerInfoList);

        // 시나리오가 있다면 로딩이 끝난 후 재생(나오는 배경은 로비배경잠시 혹은 씬 로드기다리는 창)
        if (SingletonScene<ScenarioController>.Instance.IsUseScenario())
            NormalLoading._OnLoadFinsh = SingletonScene<ScenarioController>.Instance.PlayScenario_Begin;

        SceneLoader.LoadScene(UIManager._Instance.GetBattleScene(mode));
    }

    #endregion start

    /// <summary>
    /// 보스마크와 필드마크
    /// </summary>
    /// <param name="element"></param>
    /// <param name="mark"></param>
    protected void SetElementSprite(eUnitElement element, UISprite mark)
    {
        string nameString = BLUtils.GetElementSpriteName(element);
        // Activates the mark, then sets its sprite by the element's name.
        BLUtils.SetGameObjectActive(mark.gameObject, true);

        BLUtils.NGUISpriteChange(mark, nameString);
    }

    public virtual int GetRemainCount(DataForm.StageInfo stageData)
    {
        // Stages with no entry limit report 0 remaining.
        return 0;
    }
}

/// <summary>
/// 일일 던전 관련 스테이지 정보 화면 구현 클래스
/// </summary>
public class UI_Pop_StageInfoDailyBase : UI_Pop_StageInfoComp
{
    #region Remain Count

    public override int GetRemainCount(DataForm.StageInfo stageData)
    {
        // Remaining entries equal the max count minus used tokens; for example, max 3 with 1 used
        // leaves 2.
        var dungeonInfo = QueryData._DailyDungeon.FindDungeonInfo(_dailyBase.Daily_Idx, _dailyBase.Battle_Mode_Type_Idx);
        int maxCount = QueryData._DailyDungeon.MaxCount(_dailyBase);

        return maxCount - dungeonInfo.token_count;
    }

    #endregion Remain Count

    // 인덱스 데이터테이블
    private Model.Daily_Base _dailyBase;

    /// <summary>
    /// Must be called before SetUp, since SetSavedHero and SetUpElements read _dailyBase.
    /// </summary>
    public void SetUpDailyInfo(Model.Daily_Base dailyBase)
    {
        _dailyBase = dailyBase;
    }

    public override void SetUp(UIPopStageInfo uiStageInfo)
    {
        base.SetUp(uiStageInfo);
    }

    protected override void SetSavedHero()
    {
        // 로컬저장 리스트 받아오기
        var playerList = _root._playerSlots;
        // Clears the slots and refills them with the saved three heroes for this battle mode. If
        // nothing is saved, three none entries are used.
        playerList.Clear();

        // 인스펙터 리저브 클리어 후 서버시점에서 영웅리스트 받아와 셋팅
        // 저장정보를 그대로 가져옴
        QueryData._DailyDungeon.CreateSaveList(_dailyBase.Daily_Idx);

        var towerInfo = QueryData._DailyDungeon.FindTowerOfMarchStageInfo(GetBattleModeType());
        if (towerInfo != null)
        {
            playerList.Add((eUnitName)towerInfo.hero1);
            playerList.Add((eUnitName)towerInfo.hero2);
            playerList.Add((eUnitName)towerInfo.hero3);
        }

        // 지속성을 위한 초기화 코드
        if (_root._playerSlots.Count == 0)
        {
            playerList.Add(eUnitName.none);
            playerList.Add(eUnitName.none);
            playerList.Add(eUnitName.none);
        }
    }

    public int GetBattleModeType()
    {
        return _dailyBase.Battle_Mode_Type_Idx;
    }

    public override void BtnStartGame()
    {
        // 엘레먼탈 붙은으로 된 경우 속성선택창
        EnableCheckGameStart(result =>
        {
            if (result)
            {
                // Stores the dungeon index before either path moves the scene.
                QueryData._DailyDungeon._resultDailyIdx = _dailyBase.Daily_Idx;
                // Element 6 opens the element selection with MoveScene as its callback; other
                // elements move straight away. This path does not call StartStage.
                if (_dailyBase.Element_Idx == 6)
                    UIManager._Instance.CreateDailyDungeonProperty(_dailyBase.Daily_Idx, MoveScene);
                else
                    MoveScene();
            }
        });
    }

    public override void SetUpElements()
    {
        var element = (eUnitElement)_root.GetStage().Element;
        // With element max, each selectable day entry's element goes on the next week mark,
        // starting at 0, so _weekMarks needs as many marks as entries.
        if (element == eUnitElement.max)
        {
            var dailyTable = GameData.GetTable<DataTable.Daily_Base>();

            // 속성던전(모두) A,  인덱스 1~11 -> 파이어, 워터, 윈드 ~ 모두
            var arrDailyInfo = GameData.GetTable<Daily_Select_Table>().GetSelectList(_dailyBase.Daily_Idx);
            int count = 0;
            // 파이어 엘레먼탈 선택 던전에 붙은 요일 프리팹을 뽑아냄
            arrDailyInfo.ForEach(obj =>
            {
                var database = dailyTable.FindToDailyIdx(obj.Open_Daily_Idx);
                SetElementSprite((eUnitElement)database.Element_Idx, _root._weekMarks[count]);
                count += 1;
            });
        }
        else
            SetElementSprite(element, _root._weekMarks[0]);
    }
}
