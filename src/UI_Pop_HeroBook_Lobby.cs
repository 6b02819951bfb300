/*
 * Hero collection lobby. SetData builds one row for each hero enum value below 37 whose stats mark
 * it open, using a placeholder record for heroes the player lacks. CreateGrid sorts that list in
 * place and filters it by the owned-only toggle and the chosen role tab. OnEnable refreshes the
 * book buff labels and grade each time the lobby is shown again. Clicking a hero hides the lobby
 * and opens that hero's info popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataTable;
using Model;
using UIDataModel;
using UnityEngine;
using QueryForm;
using DataForm;

public class UI_Pop_HeroBook_Lobby : UIBaseModel
{
    /// <summary>
    /// Last filter passed to CreateGrid, reused when the owned-only toggle changes.
    /// </summary>
    private eGridSortType _gridType;
    /// <summary>
    /// Built by SetData and reordered in place by every CreateGrid call.
    /// </summary>
    private List<UIUnitData> _unitList = new List<UIUnitData>();
    public UIBaseGrid _heroGrid;
    public UILabel[] _lblBuffList;
    public UILabel _lblGrade;
    public GameObject _objHeroBuffEmpty;
    public GameObject _objHeroBuffNoti;
    public UILabel _lblStarCount;
    public UIHeroDungenToggleOnlyShowHero _toggleShowHaveHeroOnly;

    /// <summary>
    /// The toggle starts off and its callback rebuilds with the current filter. Setup builds no
    /// grid itself; rows appear once a tab handler or the toggle calls CreateGrid.
    /// </summary>
    public void Setup()
    {
        this._toggleShowHaveHeroOnly.Set(false, new Action(this.UpdateGridList));
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby, 1f);
        this.SetData(eUIPartType.PieceInfo);
        this.InitGrid();
    }

    /// <summary>
    /// Runs each time the lobby becomes active again, for example after the buff detail popup had
    /// hidden it.
    /// </summary>
    public void OnEnable()
    {
        this.UpdateHeroBuffLabelList();
        this.UpdateHeroBookGradeLabel();
    }

    private void SetData(eUIPartType itemType)
    {
        this._unitList.Clear();
        // Walks enum values from jordy up to, but not including, integer 37, keeping only those
        // whose stats exist and have a nonzero Hero_Open.
        for (eUnitName key = eUnitName.jordy; (int) key < 37; ++key)
        {
            HeroInfoData data = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)key);
            BaseStats data1 = GameData.GetTable<DataTable.Stats>().GetData(key);
            if (data1 != null && data1.Hero_Open != 0)
            {
                // Heroes without a server record get a placeholder built by CreateEventChar, so
                // every open hero still gets a row.
                if (data == null)
                {
                    data = new HeroInfoData();
                    data.CreateEventChar(key, 1, ePromotion.Lower, 0);
                }
                // Every row is marked Summoned whether or not the hero is owned.
                UIUnitData sumheroBaseInfo = this.SetupSummonedHeroBaseInfo(data, itemType, eCollectStatus.Summoned);
                this._unitList.Add(sumheroBaseInfo);
            }
        }
        // The star total label is refreshed once the list is built.
        this.SetStartCount();
    }

    private UIUnitData SetupSummonedHeroBaseInfo(
        HeroInfoData data,
        eUIPartType partType,
        eCollectStatus collectStatus)
    {
        UIUnitData uiUnitData = new UIUnitData();
        // Copies level, number, stars, grade and hero index from the server record; notifications
        // are off, and the stone count comes from the soul water value.
        uiUnitData.CreateHeroListObject(data._heroInfo.hero_level, data._heroInfo.hero_no, data._heroInfo.hero_star, (ePromotion) data._heroInfo.hero_grade, (eUnitName) data._heroInfo.hero_seq, partType, collectStatus, false);
        uiUnitData._IsNoti = false;
        uiUnitData._haveStoneCount = BLUtils.GetSoulHaveCount(data._heroInfo.hero_soul_water);
        uiUnitData.SetQueryData(data, QueryData._HeroInfo);
        return uiUnitData;
    }

    /// <summary>
    /// Each call adds one more subscription to the grid's click delegate.
    /// </summary>
    public void InitGrid() => this._heroGrid._onClickActionGameObject += new Action<GameObject>(this.OnClickHero);

    public void OnClickHero(GameObject go)
    {
        UI_Element_HeroBookHeroBig component = go.GetComponent<UI_Element_HeroBookHeroBig>();
        // Items without the big-hero component are ignored.
        if (component == null)
            return;
        this.gameObject.SetActive(false);
        UIManager._Instance.CreatePop_HeroBookHeroInfo(component._data._HeroData, false);
    }

    private void UpdateGridList() => this.CreateGrid(this._gridType);

    public void CreateGrid(eGridSortType eType)
    {
        ArrayList arrayList = new ArrayList();
        this._gridType = eType;
        // Sorts the stored list in place by collected status, so the new order stays for later
        // calls.
        UIUnitSorter.SortData(eUnitSort.CollectedStatus, ref this._unitList);
        for (int index = 0; index < this._unitList.Count; ++index)
        {
            UIUnitData u = this._unitList[index];
            // The owned-only toggle is checked first. Role tabs then keep only matching Role_Idx
            // values: Tanker keeps tanker, DameageDealer keeps dealer and Support keeps supporter.
            if (this._toggleShowHaveHeroOnly.IsShow((int) u._baseUnitData.Unit_Idx))
            {
                if (eType == eGridSortType.all)
                    arrayList.Add(u);
                else if (u._baseUnitData != null)
                {
                    eUnitRole role_Idx;
                    if (eType == eGridSortType.Tanker)
                    {
                        role_Idx = u._baseUnitData.Role_Idx;
                        if (role_Idx == eUnitRole.tanker)
                            arrayList.Add(u);
                    }
                    if (eType == eGridSortType.DameageDealer)
                    {
                        role_Idx = u._baseUnitData.Role_Idx;
                        if (role_Idx == eUnitRole.dealer)
                            arrayList.Add(u);
                    }
                    if (eType == eGridSortType.Support)
                    {
                        role_Idx = u._baseUnitData.Role_Idx;
                        if (role_Idx == eUnitRole.supporter)
                            arrayList.Add(u);
                    }
                }
            }
        }
        this._heroGrid.SetData(arrayList);
    }

    public void TabAllHeroShow(bool inChecked)
    {
        // Unchecked events are ignored, so only the tab being turned on rebuilds the grid.
        if (!inChecked)
            return;
        this.CreateGrid(eGridSortType.all);
    }

    public void TabShowTank(bool inChecked)
    {
        if (!inChecked)
            return;
        this.CreateGrid(eGridSortType.Tanker);
    }

    public void TabShowDealer(bool inChecked)
    {
        if (!inChecked)
            return;
        this.CreateGrid(eGridSortType.DameageDealer);
    }

    public void TabShowSupport(bool inChecked)
    {
        if (!inChecked)
            return;
        this.CreateGrid(eGridSortType.Support);
    }

    public void UpdateHeroBuffLabelList()
    {
        // All labels are hidden first so that leftovers from an earlier call disappear.
        for (int index = 0; index < this._lblBuffList.Length; ++index)
            this._lblBuffList[index].gameObject.SetActive(false);
        int labelIndex = 0;
        Dictionary<int, float> sortedBuffs = QueryData._HeroBookBuffInfo.GetSortedBuffs();
        int count = sortedBuffs.Count;
        // The empty marker shows only when there are no buffs; the notification marker is set on
        // its own rule.
        this._objHeroBuffEmpty.SetActive(0 == count);
        this._objHeroBuffNoti.SetActive(QueryData._HeroBookBuffInfo.IsNoti());
        if (count == 0)
            return;
        // Fills labels in sorted order until they run out; with 5 labels and 7 buffs, only the
        // first 5 buffs show.
        foreach (KeyValuePair<int, float> keyValuePair in sortedBuffs)
        {
            if (this._lblBuffList.Length > labelIndex)
            {
                this._lblBuffList[labelIndex].gameObject.SetActive(true);
                this._lblBuffList[labelIndex].text = BLUtils.GetHeroBookBuffString(keyValuePair.Key, keyValuePair.Value);
                ++labelIndex;
            }
            else
                break;
        }
    }

    /// <summary>
    /// Puts the last book buff index into the "&lt;&gt;value&lt;&gt;" slot of the grade text.
    /// </summary>
    private void UpdateHeroBookGradeLabel() => this._lblGrade.text = DataString.GetUIString("HeroBook_Step_Ing", "<>value<>", QueryData._HeroBookBuffInfo._LastBookBuffIndex.ToString());

    public void OnClickHeroBookBuffDetail()
    {
        // Hides this lobby before the detail popup opens, and OnEnable refreshes the labels when
        // it returns.
        BLUtils.SetGameObjectActive(this.gameObject, false);
        UIManager._Instance.CreateHeroBookDetail();
    }

    private void SetStartCount() => this._lblStarCount.text = BLUtils.GetAllHeroStarGradeCount().ToString();
}
