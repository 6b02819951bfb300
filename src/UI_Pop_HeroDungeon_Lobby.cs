using System;
using System.Collections;
using System.Collections.Generic;
using Model;
using DataTable;
using DataForm;
using UIDataModel;
using QueryForm;
using UnityEngine;

/// <summary>
/// Hero dungeon lobby. SetData adds one row for each dungeon base entry of difficulty type 1 whose
/// hero stats mark it open, with placeholder records for heroes the player lacks. CreateGrid sorts
/// by unit index and filters by the owned-only toggle and role tab. Clicking an owned hero asks the
/// server for dungeon info and, in the reply, hides the lobby and opens that hero's stage panel; an
/// unowned hero gets an error dialogue instead.
/// </summary>
public class UI_Pop_HeroDungeon_Lobby : UIBaseModel
{
    /// <summary>
    /// Last filter passed to CreateGrid, reused when the owned-only toggle changes.
    /// </summary>
    private eGridSortType _gridType;
    /// <summary>
    /// Built by SetData and sorted in place by each CreateGrid call.
    /// </summary>
    private List<UIUnitData> _UnitList = new List<UIUnitData>();
    public UIBaseGrid _heroGrid;
    public UIHeroDungenToggleOnlyShowHero _toggleShowHaveHeroOnly;

    public override void Create()
    {
        base.Create();
    }

    /// <summary>
    /// Setup builds no grid itself; rows appear once a tab handler or the toggle callback calls
    /// CreateGrid.
    /// </summary>
    public void Setup()
    {
        this._toggleShowHaveHeroOnly.Set(false, new Action(this.UpdateGridList));
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby, 1f);
        this.SetData(eUIPartType.PieceInfo);
        this.InitGrid();
    }

    private void SetData(eUIPartType itemType)
    {
        this._UnitList.Clear();
        List<Model.Hero_Dungeon_Base> datas = GameData.GetTable<DataTable.Hero_Dungeon_Base>().GetDatas();
        foreach (Model.Hero_Dungeon_Base heroDungeonBase in datas)
        {
            // Only base entries with difficulty type 1 add a row, one row per such entry.
            if (heroDungeonBase.Difficulty_Type_Idx == 1)
            {
                eUnitName name = (eUnitName) heroDungeonBase.Hero_Idx;
                QueryForm.HeroInfoData data = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)name);
                DataForm.BaseStats data1 = GameData.GetTable<DataTable.Stats>().GetData(name);
                if (data1 != null && data1.Hero_Open != 0)
                {
                    // Unowned heroes get a placeholder record from CreateEventChar so they can
                    // still be listed.
                    if (data == null)
                    {
                        data = new QueryForm.HeroInfoData();
                        data.CreateEventChar(name, 1, ePromotion.Lower, 0);
                    }
                    UIUnitData sumheroBaseInfo = this.SetupSummonedHeroBaseInfo(data, itemType, eCollectStatus.Summoned);
                    this._UnitList.Add(sumheroBaseInfo);
                }
            }
        }
    }

    private UIUnitData SetupSummonedHeroBaseInfo(
        QueryForm.HeroInfoData data,
        eUIPartType partType,
        eCollectStatus collectStatus)
    {
        UIUnitData uiUnitData = new UIUnitData();
        uiUnitData.CreateHeroListObject(data._heroInfo.hero_level, data._heroInfo.hero_no, data._heroInfo.hero_star, (ePromotion) data._heroInfo.hero_grade, (eUnitName) data._heroInfo.hero_seq, partType, collectStatus, false);
        uiUnitData._IsNoti = false;
        uiUnitData._haveStoneCount = BLUtils.GetSoulHaveCount(data._heroInfo.hero_soul_water);
        uiUnitData.SetQueryData(data, QueryData._HeroInfo);
        return uiUnitData;
    }

    private void UpdateGridList() => this.CreateGrid(this._gridType);

    public void InitGrid()
    {
        // Each call adds one more subscription to the grid's click delegate.
        this._heroGrid._onClickActionGameObject += new Action<GameObject>(this.OnClickHero);
    }

    public void OnClickHero(GameObject go)
    {
        UI_Element_HeroBookHeroBig clickObj = go.GetComponent<UI_Element_HeroBookHeroBig>();
        if ((UnityEngine.Object) clickObj == (UnityEngine.Object) null)
            return;
        // Ownership is checked against the clicked item's hero name before any server request is
        // made.
        if (!QueryData._HeroInfo.HaveHero((int) clickObj._data._name))
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("hero_dungeon_enter_error"));
        }
        else
        {
            Network.ServerControl._RealServer.HeroDungeonInfo((Action<string>) (obj =>
            {
                // Runs only in the server reply, so the lobby stays visible until the dungeon info
                // arrives.
                BLUtils.SetGameObjectActive(this.gameObject, false);
                UIManager._Instance.CreateHeroStage((int) clickObj._data._name, (GameObject) null);
            }));
        }
    }

    private void EnablePopUpRefresh() => this.CreateGrid(eGridSortType.all);

    private IEnumerator IEnum_RefreshUI()
    {
        yield return new WaitForEndOfFrame();
        // Waits until the end of the current frame, then rebuilds with the all filter.
        this.CreateGrid(eGridSortType.all);
    }

    public void CreateGrid(eGridSortType eType)
    {
        ArrayList arrayList = new ArrayList();
        this._gridType = eType;
        // Sorts the stored list in place by unit index.
        UIUnitSorter.SortData(eUnitSort.UnitIndex, ref this._UnitList);
        for (int index = 0; index < this._UnitList.Count; ++index)
        {
            UIUnitData u = this._UnitList[index];
            // The owned-only toggle is checked first, then each role tab keeps only the matching
            // Role_Idx value.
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
}
