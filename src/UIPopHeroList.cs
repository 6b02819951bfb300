/*
 * Builds and shows the hero collection list. Each hero found in the player's hero info becomes a
 * Summoned entry; any other hero whose stats row has Hero_Open equal to 1 becomes either
 * SummonAble or NeedPiece, depending on its soul stone count. Setup loads the saved slot list,
 * fills _unitList, and turns on the "all" toggle, whose tab callback runs CreateGrid to sort,
 * filter by role and push the entries into _heroGrid. A click on a grid item is routed by the
 * item's collect status to one of three flows: hero info, summon request or hero stage. _unitList
 * is the shared state between the data-building, grid and update methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


using Network;

using DataTable;
using Model;


public class UIPopHeroList : UIBaseModel
{
    /// <summary>
    /// Backing data for the grid. It is rebuilt by SetData or SetData_Tutorial, reordered in place
    /// by CreateGrid, and cleared on Exit.
    /// </summary>
    private List<UIDataModel.UIUnitData> _unitList = new List<UIDataModel.UIUnitData>();

    /// <summary>
    /// Last filter passed to CreateGrid, so RefreshUI can rebuild the grid with the same role
    /// filter.
    /// </summary>
    private eGridSortType _currentGridType = eGridSortType.all;

    private eUIPartType _currentType;
    public UIBaseGrid _heroGrid;

    public UIToggle _allHeroShowToggle;
    /// <summary>
    /// Hero names read from the save file; SetData uses it to flag entries as save-slot heroes.
    /// </summary>
    private List<eUnitName> _saveSlot;

    public override void Exit()
    {
        // _unitList is cleared after the base exit, so a later Setup or RefreshUI starts from an
        // empty list.
        base.Exit();
        _unitList.Clear();
    }

    public override void RefreshUI()
    {
        // Always takes the non-tutorial SetData path, whether or not a tutorial is running, and
        // then rebuilds the grid with the remembered filter.
        SetData(_currentType);
        CreateGrid(_currentGridType);
    }

    public void Setup(eUIPartType itemType)
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby);

        _currentType = itemType;

        // Must run before the data is built, because SetData and SetData_Tutorial read _saveSlot
        // to set _isSaveSlotHero.
        LoadHeroListFromSaveFile();

        CreateHeroListAllHeroShowStyle();
    }


    private void CreateHeroListAllHeroShowStyle()
    {
        if (SingletonMono<TutorialManager>.Instance.IsPlaying())
        {
            SetData_Tutorial(_currentType);
        }
        else
        {
            SetData(_currentType);
        }

        // Turns the "all" toggle on once the data is in place; its tab callback calls
        // CreateGrid(all), which fills the grid.
        _allHeroShowToggle.Set(true);

        // InitGrid registers OnClickHero once, however many times Setup runs on the same instance.
        InitGrid();
    }

    private void LoadHeroListFromSaveFile()
    {
        _saveSlot = BLUtils.LoadUnitList(ConstValues.FileSave._file_save_select_Hero_Key);
    }

    #region 영웅 강화 전 모든 영웅이 노출 되는 부분.

    private void SetData(eUIPartType itemType)
    {
        _unitList.Clear();
        // Walks every eUnitName value from jordy up to integer 36. A name with no hero info and no
        // stats row, or whose stats row does not pass IsOpenedHero, adds no entry.
        for (eUnitName i = eUnitName.jordy; (int)i < 37; ++i)
        {
            QueryForm.HeroInfoData findData =
                QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int) i);
            if (findData != null)
            {
                // Owned heroes keep the caller's itemType. SetSummonAble and SetNeedPiece always
                // use PieceInfo.
                var createData = SetupSummonedHeroBaseInfo(findData, itemType, eCollectStatus.Summoned);
                createData._isSaveSlotHero = BLUtils.IsInSlotUnit(i, _saveSlot);
                _unitList.Add(createData);
            }
            else
            {
                DataForm.BaseStats statsData = GameData.GetTable<Stats>().GetData(i);
                if (statsData != null)
                {
                    if (IsOpenedHero(statsData))
                    {
                        // IsSummonAble reads the stats row again, and this branch is only reached
                        // after that row was found non-null.
                        var createData = IsSummonAble(i) == true ? SetSummonAble(i) : SetNeedPiece(i);
                        _unitList.Add(createData);
                    }
                }
            }
        }
    }

    private void SetData_Tutorial(eUIPartType itemType)
    {
        _unitList.Clear();
        // Uses the same rules as SetData, but only for the names in the tutorial's
        // popSelectHeroUnitnames array, kept in that array's order.
        for (int i = 0; i < SingletonMono<TutorialManager>.Instance.popSelectHeroUnitnames.Length; ++i)
        {
            eUnitName unitName = SingletonMono<TutorialManager>.Instance.popSelectHeroUnitnames[i];
            QueryForm.HeroInfoData findData = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)unitName);
            if (findData != null)
            {
                var createData = SetupSummonedHeroBaseInfo(findData, itemType, eCollectStatus.Summoned);
                createData._isSaveSlotHero = BLUtils.IsInSlotUnit(unitName, _saveSlot);
                _unitList.Add(createData);
            }
            else
            {
                // This lookup takes unitName, like the rest of the loop body.
                DataForm.BaseStats statsData = GameData.GetTable<Stats>().GetData(unitName);
                if (statsData != null)
                {
                    if (IsOpenedHero(statsData))
                    {
                        var createData = IsSummonAble(unitName) == true ? SetSummonAble(unitName) : SetNeedPiece(unitName);  //귀속 조각 체크
                        _unitList.Add(createData);
                    }
                }
            }
        }
    }

    private bool IsOpenedHero(DataForm.BaseStats statsData)
    {
        return (statsData.Hero_Open == 1);
    }

    private bool IsNotiShow(QueryForm.HeroInfoData data)
    {
        return UIContentChecker.HaveHeroNotice(data);
    }

    private UIDataModel.UIUnitData SetupSummonedHeroBaseInfo(QueryForm.HeroInfoData data, eUIPartType partType, eCollectStatus collectStatus)
    {
        UIDataModel.UIUnitData unitData = new UIDataModel.UIUnitData();

        unitData.SetQueryData(data, QueryData._HeroInfo);
        // Level, index, star and grade come straight from the server hero record, and hero_seq
        // doubles as the unit name.
        unitData.CreateHeroListObject(data._heroInfo.hero_level, //레벨
                                       data._heroInfo.hero_no,
                                       data._heroInfo.hero_star,
                                       (ePromotion)data._heroInfo.hero_grade,
                                       (eUnitName)data._heroInfo.hero_seq,
                                       partType,
                                       collectStatus);

        unitData._IsNoti = IsNotiShow(data);

        return unitData;
    }

    /// <summary>
    /// Rebuilds an existing entry in place from fresh hero info. Unlike SetupSummonedHeroBaseInfo,
    /// it fixes the part type to ExpInfo.
    /// </summary>
    private void UpdateSummonedHeroBaseInfo(UIDataModel.UIUnitData unitData, QueryForm.HeroInfoData data)
    {
        unitData.SetQueryData(data, QueryData._HeroInfo);
        unitData.CreateHeroListObject(data._heroInfo.hero_level, //레벨
                                        data._heroInfo.hero_no,
                                        data._heroInfo.hero_star,
                                        (ePromotion)data._heroInfo.hero_grade,
                                        (eUnitName)data._heroInfo.hero_seq,
                                        eUIPartType.ExpInfo,
                                        eCollectStatus.Summoned);
        unitData._IsNoti = IsNotiShow(data);
    }

    ///<summary>
    /// 소환 가능한 영웅 정보 셋팅.
    ///</summary>
    private UIDataModel.UIUnitData SetSummonAble(eUnitName unitName)
    {
        UIDataModel.UIUnitData unitData = new UIDataModel.UIUnitData();

        unitData.SetQueryData(null, QueryData._HeroInfo);
        // A summonable hero is shown at level 1 and index 0, at its first star grade and the Lower
        // promotion. _IsNoti is forced on so it stands out.
        unitData.CreateHeroListObject(1, //레벨
                                        0, //인덱스
                                        GameData.GetStarInfoTable().GetHeroFirstStarIdx(unitName),
                                        ePromotion.Lower,
                                        unitName,
                                        eUIPartType.PieceInfo,
                                        eCollectStatus.SummonAble);
        unitData._IsNoti = true;
        return unitData;
    }

    ///<summary>
    /// 소환에 필요한 조각이 모자른 영웅 정보 셋팅
    ///</summary>
    private UIDataModel.UIUnitData SetNeedPiece(eUnitName unitName)
    {
        UIDataModel.UIUnitData unitData = new UIDataModel.UIUnitData();

        unitData.SetQueryData(null, QueryData._HeroInfo);
        // Uses the same values as SetSummonAble except level 0. _IsNoti is not set here.
        unitData.CreateHeroListObject(0, //레벨
                                        0, //인덱스
                                        GameData.GetStarInfoTable().GetHeroFirstStarIdx(unitName),//성급표
                                        ePromotion.Lower,
                                        unitName,
                                        eUIPartType.PieceInfo,
                                        eCollectStatus.NeedPiece);

        return unitData;
    }

    /// <summary>
    /// Compares the soul stones held for this hero with the cost of its first star grade row. For
    /// example, holding 30 against a SoulStone_Cost of 30 returns true, and holding 29 returns
    /// false.
    /// </summary>
    private bool IsSummonAble(eUnitName data)
    {
        DataForm.BaseStats statsData = GameData.GetTable<Stats>().GetData(data);
        // The caller must make sure a stats row exists for data, because statsData is used without
        // a null check.
        int haveCount = BLUtils.GetSoulHaveCount(statsData.Hero_Soul_Water);

        int grade = GameData.GetStarInfoTable().GetHeroFirstStarIdx(data);

        Hero_StarGrade_Base gradeTable = GameData.GetStarInfoTable().GetData(grade);

        return (haveCount >= gradeTable.SoulStone_Cost);
    }

    #endregion <--가챠 한 영웅이 노출되는 부분

    #region 그리드에 영웅 정보

    public void InitGrid()
    {
        // Removing the handler before adding it keeps OnClickHero registered exactly once.
        _heroGrid._onClickActionGameObject -= OnClickHero;
        _heroGrid._onClickActionGameObject += OnClickHero;
    }

    public void OnClickHero(GameObject go)
    {
        // 이 부분은 와이어 프레임을 보고 요청 하신 사항을 반영.
        UIDataModel.UI_Element_HeroList clickObj = go.GetComponent<UIDataModel.UI_Element_HeroList>();
        // Grid items that lack the hero-list element component are ignored, and no sound plays for
        // them.
        if (clickObj == null)
        {
            return;
        }

        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.HeroSelectInsert);

        //상태에 따라 다른처리. 상태 3개.
        if (clickObj._data._collectedStatus == eCollectStatus.Summoned)
        {
            //소유하고 있는 영웅은, heroInfo.
            PopHeroInfo(clickObj);
        }
        else if (clickObj._data._collectedStatus == eCollectStatus.NeedPiece)
        {

            //획득할수 없는 영웅은, heroGet.
            PieceGetInfo(clickObj);
        }
        else if (clickObj._data._collectedStatus == eCollectStatus.SummonAble)
        {
            //소환 가능한 영웅은, 소환하기.
            SummonHero(clickObj);
        }
    }

    public void ClickHero_Tutorial(int contentType)
    {
        StartCoroutine(IEnum_ClickHero_Tutorial(contentType));
    }

    /// <summary>
    /// Waits until the end of the frame, so the grid built during Setup has its items, then clicks
    /// the hero whose hero_seq is 1 and jumps to the tab given by contentType.
    /// </summary>
    IEnumerator IEnum_ClickHero_Tutorial(int contentType)
    {
        yield return new WaitForEndOfFrame();

        var datas = _heroGrid.GetAllItemObject();

        GameObject clickObj = null;

        for (int i = 0; i < datas.Count; ++i)
        {
            clickObj = datas[i].gameObject;

            UIDataModel.UI_Element_HeroList heroList = clickObj.GetComponent<UIDataModel.UI_Element_HeroList>();
            // Each item is expected to carry owned-hero data, because _HeroData._heroInfo is read
            // without a null check. If no item matches, clickObj is left at the last item checked.
            if (heroList._data._HeroData._heroInfo.hero_seq == 1)
            {
                break;
            }
        }
        OnClickHero(clickObj);
        // Relies on OnClickHero having opened the hero info screen, which sets
        // UIHeroInfoController._current.
        UI.UIHeroInfoController._current._tapControl.ShortCutTabClick(contentType);
    }

    private void PopHeroInfo(UIDataModel.UI_Element_HeroList clickObj)
    {
        // Hides this popup before the hero info screen opens, so the two are not shown together.
        gameObject.SetActive(false);
        UIManager._Instance.CreateHeroInfo(clickObj._data._HeroData);
    }

    private void SummonHero(UIDataModel.UI_Element_HeroList clickObj)
    {
        //바로 요청.
        ServerControl._RealServer.HeroSummon((int)clickObj._data._baseUnitData.Unit_Idx, (obj) =>
        {
            gameObject.SetActive(false);
            // Looks up the newly created hero record by unit index, so the summon screen receives
            // server data rather than the list's placeholder entry.
            var _findHeroData = QueryData._HeroInfo.FindHeroInfoUnitName((int)clickObj._data._baseUnitData.Unit_Idx);
            UIManager._Instance.UpdateTopMenu();
            UIManager._Instance.CreateHeroSummon(_findHeroData);
        });
    }

    private void PieceGetInfo(UIDataModel.UI_Element_HeroList clickObj)
    {
        if (clickObj == null)
        {
            return;
        }

        // If the player does not own this hero, a warning dialog is shown and no server request is
        // made.
        if (QueryData._HeroInfo.HaveHero((int)clickObj._data._baseUnitData.Unit_Idx) == false)
        {
            string strWarning  = DataString.GetUIString("hero_summon_incomplete");
            BLUtils.CreateDialoguePopInstance(strWarning);
            return;
        }

        // Fetches hero dungeon info first; the popup is hidden and the hero stage screen opens
        // only in the callback.
        ServerControl._RealServer.HeroDungeonInfo((obj) =>
        {
            gameObject.SetActive(false);
            UIManager._Instance.CreateHeroStage((int)clickObj._data._baseUnitData.Unit_Idx);
        });
    }

    /// <summary>
    /// Refreshes only the grid items whose entries are Summoned. Items without a UIHeroListObject
    /// component or without data are skipped.
    /// </summary>
    private void UpdateSummonedHeroes()
    {
        var currentList = _heroGrid.GetAllItemObject();
        for (int i = 0; i < currentList.Count; ++i)
        {
            var item = currentList[i].gameObject.GetComponent<UIDataModel.UIHeroListObject>();
            if (item == null)
            {
                continue;
            }

            if (item._data == null)
            {
                continue;
            }
            else
            {
                if (item._data._collectedStatus == eCollectStatus.Summoned)
                {
                    UIUpdateHero(item);
                }
            }
        }
    }

    private void UIUpdateHero(UIDataModel.UIHeroListObject target)
    {
        // Finds the current hero info by hero_seq, then below matches the _unitList entry by
        // hero_no. Entries without hero data are skipped.
        var findHeroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == target._data._HeroData._heroInfo.hero_seq);
        for (int i = 0; i < _unitList.Count; ++i)
        {
            if (_unitList[i]._HeroData == null)
            {
                continue;
            }

            if (_unitList[i]._HeroData._heroInfo.hero_no == findHeroInfo._heroInfo.hero_no)
            {
                UpdateSummonedHeroBaseInfo(_unitList[i], findHeroInfo);
                // The rebuilt entry is pushed back into the grid item, so the displayed cell
                // matches _unitList.
                target.SetBaseGridData(_unitList[i]);
                break;
            }
        }
    }

    #endregion

    #region 영웅그리드 생성/갱신

    public void CreateGrid(eGridSortType eType)
    {
        _currentGridType = eType;

        System.Collections.ArrayList dataList = new System.Collections.ArrayList();

        // Both extra sorters are added on every call, before the sort by collect status runs.
        UIUnitSorter.AddSaveSlotHeroSorter();
        UIUnitSorter.AddSummonAbleSorter();

        // _unitList is passed by ref and reordered, so later index-based reads see the sorted
        // order.
        UIUnitSorter.SortData(eUnitSort.CollectedStatus, ref _unitList);

        _unitList.ForEach(obj =>
            {
                if (eType == eGridSortType.all)
                {
                    dataList.Add(obj);
                }
                else
                {
                    // Role filters need _baseUnitData. Entries without it appear only under the
                    // "all" filter.
                    if (obj._baseUnitData != null)
                    {
                        if (eType == eGridSortType.Tanker)
                        {
                            if (obj._baseUnitData.Role_Idx == eUnitRole.tanker)
                            {
                                dataList.Add(obj);
                            }
                        }
                        else if (eType == eGridSortType.DameageDealer)
                        {
                            if (obj._baseUnitData.Role_Idx == eUnitRole.dealer)
                            {
                                dataList.Add(obj);
                            }
                        }
                        else if (eType == eGridSortType.Support)
                        {
                            if (obj._baseUnitData.Role_Idx == eUnitRole.supporter)
                            {
                                dataList.Add(obj);
                            }
                        }
                    }
                }
            });

        // The grid receives a fresh ArrayList, so a filter that matches no hero produces an empty
        // grid.
        _heroGrid.SetData(dataList);
    }

    #endregion

    #region 영웅 정렬 부분

    /// <summary>
    /// Toggles also report being switched off. Only the "on" event rebuilds the grid, so switching
    /// tabs rebuilds it once.
    /// </summary>
    public void TabAllHeroShow(bool inChecked)
    {
        if (inChecked == true)
        {
            CreateGrid(eGridSortType.all);
        }
    }

    public void TabShowTanker(bool inChecked)
    {
        if (inChecked == true)
        {
            CreateGrid(eGridSortType.Tanker);
        }
    }

    public void TabShowDealer(bool inChecked)
    {
        if (inChecked == true)
        {
            CreateGrid(eGridSortType.DameageDealer);
        }
    }

    public void TabCbShoWSupport(bool inChecked)
    {
        if (inChecked == true)
        {
            CreateGrid(eGridSortType.Support);
        }
    }

    #endregion

    #region 그리드 영웅 업데이트

    /// <summary>
    /// Every _unitList entry whose Unit_Idx equals idx is assigned to obj and applied, with no
    /// early exit, so the last match wins. Each entry must have _baseUnitData.
    /// </summary>
    private void UpdateGrid(int idx, UIDataModel.UIHeroListObject obj)
    {
        foreach (var data in _unitList)
        {
            if ((int)data._baseUnitData.Unit_Idx == idx)
            {
                obj._data = data;
                obj.UpdateInfo();
            }
        }
    }

    #endregion
}
