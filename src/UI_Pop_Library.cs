/*
 * Drives a library popup with main and sub scenario tabs, each holding numbered detail tabs, plus
 * a hero book tab. Toggle handlers set the shared fields _eTabType and _curTabIdx, a 1-based
 * detail number, then call UpdateGrid. UpdateGrid builds an ArrayList of library entries or hero
 * info objects from game tables and binds it to the library or hero book grid through SetData.
 * Notification markers are refreshed from the scenario controller per top tab and per detail tab.
 * Tab changes made in code send an OnClick message to a toggle, either after the frame ends or
 * once the toggle becomes active. Cheat_AllOpen and Cheat_AllClose overwrite the state of every
 * library table row and then rebuild the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataForm;
using DataTable;
using UnityEngine;


public class UI_Pop_Library : UIBaseModel
{
    /// <summary>
    /// Values index _sprStreams; only Library_Bg is loaded in this class.
    /// </summary>
    public enum eSprStream
    {
        Library_Bg = 0,
        Deco,
        BuffArrow,
    }

    public GameObject[] _objnotic;
    /// <summary>
    /// Detail notification markers; element i reflects detail number i + 1.
    /// </summary>
    public GameObject[] _objDetailMainNotic;
    public GameObject[] _objDetailSubNotic;
#pragma warning disable 0649
    public UIToggle[]   _toggleTab;
    public GameObject   _spineDummy;
    public UIToggle[] _toggleDetailMainTab;
    public UIToggle[] _toggleDetailSubTab;
    public GameObject _objDetailMain;
    public GameObject _objDetailSub;
    public Transform _itemPrefab_Library;
    public Transform _itemPrefab_HeroBook;
    public GameObject _libraryArea;
#pragma warning restore 0649
    public UIBaseGrid _libraryGrid;
    public UIBaseGrid _heroBookGrid;
    public UILabel _lblGrade;
    public GameObject _btn_all_open;
    public UILabel[] _lblBuffList;
    public GameObject _objHeroBuffEmpty;
    public UISprite[] _sprStreams;

    /// <summary>
    /// Spine instance created under _spineDummy, kept so LoadSpine can destroy it before creating a
    /// new one.
    /// </summary>
    GameObject _goSpine = null;

    public System.Action _onCallBack = null;

    public eScenarioType _eTabType = eScenarioType.main;

    /// <summary>
    /// For main, the value must equal the area index of a row's required stage; for sub, 1 selects
    /// the sub table and 2 selects hero dungeon rows.
    /// </summary>
    int _curTabIdx = 0; // detail 1,2,3

    public eScenarioType ETabType { get { return _eTabType; } }

    /// <summary>
    /// Resets to the main tab and refreshes the markers; Setup does not call UpdateGrid, so the
    /// grid is filled by the tab handlers.
    /// </summary>
    public void Setup()
    {
        _eTabType = eScenarioType.main;
        LoadSpine();
        LoadStreamSprite();
        UpdateUI();
    }

    private void SetCurTabIdx(int tabIdx)
    {
        _curTabIdx = tabIdx;
    }

    void UpdateDetailTab(eScenarioType eType)
    {
        switch (eType)
        {
        case eScenarioType.main:
            _objDetailMain.SetActive(true);
            _objDetailSub.SetActive(false);
            break;

        case eScenarioType.sub:
            _objDetailMain.SetActive(false);
            _objDetailSub.SetActive(true);
            break;
        }
    }

    public void LoadSpine()
    {
        // Destroying the previous instance keeps repeated calls from stacking Spine objects under
        // the dummy.
        if (_goSpine)
            Destroy(_goSpine);

        _goSpine = BLUtils.SetSpine(_spineDummy, eUnitName.Rena);
    }

    public void LoadStreamSprite()
    {
        BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasPvpMapSmallbg, _sprStreams[(int)eSprStream.Library_Bg], "Img_Library_Main");
    }

    public void MoveTab(eScenarioType eType)
    {
        // The main tab needs no move, so only other tabs start the coroutine.
        if (eType == eScenarioType.main)
            return;

        StartCoroutine(IEnum_MoveTab(eType));
    }

    public IEnumerator IEnum_MoveTab(eScenarioType eType)
    {
        // The click is sent only after the current frame ends, not during the MoveTab call.
        yield return new WaitForEndOfFrame();
        GoTab(eType);
        yield return null;
    }

    public void UpdateUI()
    {
        UpdateNoti();
        UpdateDetailNoti(_eTabType);
    }

    void UpdateNoti()
    {
        // Each top marker sits at its scenario type's value minus one, the same offset GoTab uses
        // for _toggleTab.
        _objnotic[(int)eScenarioType.main-1].SetActive(SingletonScene<ScenarioController>.Instance.IsNoti(eScenarioType.main));
        _objnotic[(int)eScenarioType.sub-1].SetActive(SingletonScene<ScenarioController>.Instance.IsNoti(eScenarioType.sub));
    }

    public void UpdateDetailNoti(eScenarioType eTab)
    {
        // Hero book has no detail markers, so any type other than main or sub changes nothing.
        if(eTab == eScenarioType.main)
        {
            
            for (int i = 0; i < _objDetailMainNotic.Length; ++i)
                _objDetailMainNotic[i].SetActive(SingletonScene<ScenarioController>.Instance.IsNoti(eTab, i+1));
        }
        else if (eTab == eScenarioType.sub)
        {
            for (int i = 0; i < _objDetailSubNotic.Length; ++i)
                _objDetailSubNotic[i].SetActive(SingletonScene<ScenarioController>.Instance.IsNoti(eTab, i+1));
        }
    }

    public void UpdateNoti(eScenarioType type)
    {
        // Refreshes one top tab's marker and then that tab's detail markers.
        _objnotic[type - eScenarioType.main].SetActive(SingletonScene<ScenarioController>.Instance.IsNoti(type));

        // 매인타입 정보 업데이트
        UpdateDetailNoti(type);
    }

    public void SetCallBack(Action func)
    {
        _onCallBack = func;
    }

    int TabNameToNumber(string name)
    {
        // Reads the number after the first underscore, so "Detail_3" gives 3. A name without an
        // underscore gives 1, and a non-numeric second part makes Convert.ToInt32 throw a
        // FormatException.
        string[] splited = name.Split('_');

        if (splited == null)
            return 1;

        if (splited.Length < 2)
            return 1;

        return Convert.ToInt32(splited[1]);
    }

    public void TabMainShow(bool inChecked)
    {
        // The false call is ignored, so only the newly selected tab rebuilds the grid.
        if (inChecked == false)
            return;

        UpdateDetailTab(eScenarioType.main);
        // Selects the first detail toggle (array index 0) and sets the detail number to 1
        // directly, so the grid is built right away even though the toggle click comes later.
        GoDetailTab(eScenarioType.main, 0);
        SetCurTabIdx(1);
        UpdateGrid(eScenarioType.main);
        UpdateDetailNoti(eScenarioType.main);
    }
    public void TabSubShow(bool inChecked)
    {
        if (inChecked == false)
            return;

        UpdateDetailTab(eScenarioType.sub);
        GoDetailTab(eScenarioType.sub, 0);
        SetCurTabIdx(1);
        UpdateGrid(eScenarioType.sub);
        UpdateDetailNoti(eScenarioType.sub);
    }

    public void TabMainScenarioShow(bool inChecked, string name)
    {
        if (inChecked)
        {
            // Detail toggles carry their number in their object name.
            SetCurTabIdx(TabNameToNumber(name));
            UpdateGrid(eScenarioType.main);
        }
    }

    public void TabSubScenarioShow(bool inChecked, string name)
    {
        if (inChecked)
        {
            SetCurTabIdx(TabNameToNumber(name));
            UpdateGrid(eScenarioType.sub);
        }
    }

    public void TabHeroBookShow(bool inChecked)
    {
        if (inChecked)
        {
            UpdateGrid(eScenarioType.herobook);
        }
    }

    //*** 그리드의 정보와 함께 라이브러리 or 분류 추가하기 영웅도감 전용 처리를 추가해준다.
    private void SetLibraryOrHeroBook(eScenarioType type)
    {
        // The library area is hidden first and shown again only for main and sub, so the hero book
        // tab leaves it hidden.
        _libraryArea.SetActive(false);

        switch (type)
        {
        case eScenarioType.main:
            _btn_all_open.SetActive(true);
            _libraryArea.SetActive(true);
            SetBattleModeType(eBattleModeType.Library_Main);
            break;
        case eScenarioType.sub:
            _btn_all_open.SetActive(true);
            _libraryArea.SetActive(true);
            SetBattleModeType(eBattleModeType.Library_Sub);
            break;
        }
    }

    public void UpdateHeroBuffLabelList()
    {
        for (int i = 0; i < _lblBuffList.Length; ++i)
            _lblBuffList[i].gameObject.SetActive(false);

        Dictionary<int, float> sortedBuffList = QueryData._HeroBookBuffInfo.GetSortedBuffs();
        // The empty marker is shown exactly when there are no buffs.
        _objHeroBuffEmpty.SetActive(0 == sortedBuffList.Count);
        if (sortedBuffList.Count == 0)
            return;

        int index = 0;
        // Labels are filled in the dictionary's enumeration order, and buffs beyond the label
        // count are dropped; five buffs with three labels show the first three.
        foreach (var item in sortedBuffList)
        {
            //Label의 수보다 BuffList의 수가 많아질 경우 처리
            if (_lblBuffList.Length <= index)
                return;

            _lblBuffList[index].gameObject.SetActive(true);
            _lblBuffList[index].text = BLUtils.GetHeroBookBuffString(item.Key, item.Value);
            index++;
        }
    }

    public void UpdateGrid(eScenarioType eType)
    {
        // Stored first so later refreshes, such as those in the All Open region, rebuild the same
        // tab.
        _eTabType = eType;

        //라이브러리, 영웅도감 관리 
        SetLibraryOrHeroBook(_eTabType);

        // 데이터 매칭.
        System.Collections.ArrayList arrList = new System.Collections.ArrayList();

        if (eType == eScenarioType.main)
        {
            DataTable.Scenario_Library_Main_List table = GameData.GetTable<DataTable.Scenario_Library_Main_List>();
            var dictionary = table.GetDic();
            if (dictionary != null)
            {
                // Rows are taken in ascending librarySort and kept only when their required
                // stage's area index equals the current detail number; the intro tutorial stage
                // row is always left out.
                foreach (var item in dictionary.OrderBy(item => item.Value.librarySort))
                {
                    if (this._curTabIdx != DataForm.Scenario_List.GetAreaIdx(item.Value.Require_Stage))
                        continue;

                    if (item.Value.Require_Stage == SingletonMono<TutorialManager>.Instance._introTutorialStage)
                        continue;

                    arrList.Add(CreateScenarioTypeMainUIModel(item.Value));
                }
            }
        }
        else if (eType == eScenarioType.sub)
        {
            // Detail 1 lists the whole sub table; any detail number other than 1 or 2 yields an
            // empty list.
            if (_curTabIdx == 1)
            {
                DataTable.Scenario_Library_Sub_List table = GameData.GetTable<DataTable.Scenario_Library_Sub_List>();
                var dictionary = table.GetDic();
                if (dictionary != null)
                {
                    foreach (var item in dictionary.OrderBy(item => item.Value.librarySort))
                    {
                        arrList.Add(CreateScenarioTypeSubUIModel(item.Value));
                    }
                }
            }
            else if (_curTabIdx == 2)
            {
                // Main 테이블을 사서 Idx 레이블 로만 찾아본다.
                DataTable.Scenario_Library_Main_List table = GameData.GetTable<DataTable.Scenario_Library_Main_List>();
                var dictionary = table.GetDic();
                if (dictionary != null)
                {
                    // Detail 2 reuses main table rows but keeps only hero dungeon scenarios, built
                    // as main-type entries.
                    foreach (var item in dictionary.OrderBy(item => item.Value.librarySort))
                    {
                        if (false == DataForm.Scenario_List.IsHeroDungeonScenario(item.Value.Idx))
                            continue;

                        arrList.Add(CreateScenarioTypeMainUIModel(item.Value));
                    }
                }
            }
        }
        else if (eType == eScenarioType.herobook)
        {
            // Walks the hero enum from jordy up to but not including event_char, matching owned
            // heroes by hero_seq and skipping heroes whose Stats row has Hero_Open of 0.
            for (eUnitName i = eUnitName.jordy; i < eUnitName.event_char; i++)
            {
                QueryForm.HeroInfoData heroForQueryingModel = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)i);
                DataForm.BaseStats data = GameData.GetTable<DataTable.Stats>().GetData(i);
                if (0 == data.Hero_Open)
                    continue;

                //미보유 영웅일 경우 임의로 1성 1추화 1지정화의 영웅 정보를 생성하여 대입한다.
                if (null == heroForQueryingModel)
                {
                    heroForQueryingModel = new QueryForm.HeroInfoData();
                    heroForQueryingModel.CreateEventChar(i, 1, ePromotion.Lower, 0);
                }
                arrList.Add(heroForQueryingModel);
            }

            // The grade label is updated only when the hero book tab is built.
            UpdateHeroBookGradeLabel();
        }

        // 그리드에 데이터 바인딩.
        SetData(eType, arrList);
    }

    void UpdateHeroBookGradeLabel()
    {
        // Puts the last hero book buff index into the step string's placeholder.
        _lblGrade.text = DataString.GetUIString("HeroBook_Step_Ing", "<>value<>", QueryData._HeroBookBuffInfo._LastBookBuffIndex.ToString());
    }


    /// <summary>
    /// Every type other than herobook, including main and sub, binds to the library grid; the
    /// prefab is assigned before SetData so the grid builds items from the right template.
    /// </summary>
    void SetData(eScenarioType type, System.Collections.ArrayList dataList)
    {
        switch (type)
        {
            default:
                _libraryGrid.itemPrefab = _itemPrefab_Library;
                _libraryGrid.SetData(dataList);
                break;

            case eScenarioType.herobook:
                _heroBookGrid.itemPrefab = _itemPrefab_HeroBook;
                _heroBookGrid.SetData(dataList);
                break;
        }
    }

    /// <summary>
    /// Copies the row's index, sort key and, unless setViewIdx is false, its view index into a
    /// library UI entry tagged as main; with false, viewIdx keeps its default value.
    /// </summary>
    DataTable.UI_DATA_LIBRARY CreateScenarioTypeMainUIModel(DataForm.Scenario_Library_Main_List dataModel, bool setViewIdx = true)
    {
        DataTable.UI_DATA_LIBRARY scenarioDataModel = new UI_DATA_LIBRARY();
        if (setViewIdx)
            scenarioDataModel.viewIdx = dataModel.ViewIdx;
        scenarioDataModel.Scenario_Idx = dataModel.Idx;
        scenarioDataModel.librarySort = dataModel.librarySort;
        scenarioDataModel.eScenarioType = eScenarioType.main;

        return scenarioDataModel;
    }

    /// <summary>
    /// Same as the main builder, but tags the entry as sub.
    /// </summary>
    DataTable.UI_DATA_LIBRARY CreateScenarioTypeSubUIModel(DataForm.Scenario_Library_Sub_List dataModel, bool setViewIdx = true)
    {
        DataTable.UI_DATA_LIBRARY scenarioDataModel = new UI_DATA_LIBRARY();
        if (setViewIdx)
            scenarioDataModel.viewIdx = dataModel.ViewIdx;
        scenarioDataModel.Scenario_Idx = dataModel.Idx;
        scenarioDataModel.librarySort = dataModel.librarySort;
        scenarioDataModel.eScenarioType = eScenarioType.sub;

        return scenarioDataModel;
    }

    public void GoTab(eScenarioType eTab)
    {
        // Sends OnClick to the top toggle at the type's value minus one, so the toggle reacts as
        // if it had been clicked.
        _toggleTab[(int)eTab-1].SendMessage("OnClick", true);
    }

    public void GoDetailTab(eScenarioType eTab, int detailTabIdx)
    {
        if (eTab == eScenarioType.main)
        {
            StartCoroutine(IEnum_GoDetailTab(_toggleDetailMainTab[detailTabIdx]));
        }
        else if (eTab == eScenarioType.sub)
        {
            StartCoroutine(IEnum_GoDetailTab(_toggleDetailSubTab[detailTabIdx]));
        }
    }

    public IEnumerator IEnum_GoDetailTab(UIToggle toggle)
    {
        // Polls every frame until the toggle is active in the hierarchy, since UpdateDetailTab may
        // have only just activated its parent; only then is the click sent.
        while (true)
        {
            if (toggle.gameObject.activeInHierarchy) break;
            yield return null;
        }

        toggle.SendMessage("OnClick", true);
    }
    /// <summary>
    /// 오픈 되었다고 판정 되는 시나리오의 인덱스 체크용
    /// </summary>
    public int GetOpenAreaIdx()
    {
        // The balance value is cast to int, which truncates, then integer-divided by 100, so 1203
        // gives 12.
        int equalScenarioIdx = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Open_Area_Index);
        return equalScenarioIdx / 100;
    }

    #region All Open

    public void Cheat_AllOpen(GameObject goButton)
    {
        goButton.SetActive(true);

        System.Collections.ArrayList arrList = new System.Collections.ArrayList();

        DataTable.Scenario_Library_Main_List tableMain = GameData.GetTable<DataTable.Scenario_Library_Main_List>();
        var dictionaryMain = tableMain.GetDic();

        if (dictionaryMain != null)
        {
            foreach (var item in dictionaryMain.OrderByDescending(item => item.Value.librarySort))
            {
                // Writes reward into each table row's state in place, so the change stays for
                // later grid builds until something writes the state again.
                item.Value.state = eScenarioState.reward;

                // Entries are built without a view index and bound in descending librarySort
                // order.
                arrList.Add(CreateScenarioTypeMainUIModel(item.Value, setViewIdx:false));
            }

            // 그리드에 데이터 바인딩.
            SetData(eScenarioType.main, arrList);
        }

        System.Collections.ArrayList arrListSub = new System.Collections.ArrayList();

        DataTable.Scenario_Library_Sub_List tableSub = GameData.GetTable<DataTable.Scenario_Library_Sub_List>();
        var dictionarySub = tableSub.GetDic();

        if (dictionarySub != null)
        {
            foreach (var item in dictionarySub.OrderByDescending(item => item.Value.librarySort))
            {
                item.Value.state = eScenarioState.reward;
                arrListSub.Add(CreateScenarioTypeSubUIModel(item.Value, setViewIdx: false));
            }

            // 그리드에 데이터 바인딩.
            SetData(eScenarioType.sub, arrListSub);
        }

        // Rebuilds the current tab from the same table rows, which now carry the reward state.
        UpdateGrid(_eTabType);
    }

    public void Cheat_AllClose(GameObject goButton)
    {
        goButton.SetActive(false);

        DataTable.Scenario_Library_Main_List tableMain = GameData.GetTable<DataTable.Scenario_Library_Main_List>();
        var dictionaryMain = tableMain.GetDic();

        if (dictionaryMain != null)
        {
            foreach (var item in dictionaryMain.OrderByDescending(item => item.Value.librarySort))
            {
                // Resets every main and sub row to non locally before the server info request.
                item.Value.state = eScenarioState.non;
            }
        }

        DataTable.Scenario_Library_Sub_List tableSub = GameData.GetTable<DataTable.Scenario_Library_Sub_List>();
        var dictionarySub = tableSub.GetDic();

        if (dictionarySub != null)
        {
            foreach (var item in dictionarySub.OrderByDescending(item => item.Value.librarySort))
            {
                item.Value.state = eScenarioState.non;
            }
        }

        // Once the server replies, the markers, the current tab's grid and the top menu are
        // refreshed, in that order.
        Network.ServerControl._RealServer.LibaryInfo((string result)=>
        {
            UpdateUI();

            UpdateGrid(_eTabType);

            UIManager._Instance.UpdateTopMenu();
        });
    }
    #endregion //All Open
}
