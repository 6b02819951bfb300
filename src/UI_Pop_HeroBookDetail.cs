/*
 * A hero book popup that shows the total star-grade count and fills two grids. The hero grid lists
 * the HeroInfo records in eUnitName order. The buff grid lists every HeroBookBuff table row.
 * ReSetBuffListGrid replaces a single buff cell after its row changes.
 */
using UnityEngine;
using System.Collections;

using DataTable;

public class UI_Pop_HeroBookDetail : UIBaseModel {

    public UIBaseGrid _heroGrid;
    public UIBaseGrid _buffGrid;
    public UILabel _lblStarCount;

    public void Btn_Click_Close() {
        
        BtnPopUpBack();
    }

    public void Setup() {
        SetUI();
    }

    public void SetUI() {

        SetLabel();
        SetGrid();
    }

    private void SetLabel() {

        int count = BLUtils.GetAllHeroStarGradeCount();
        _lblStarCount.text = count.ToString();
    }

    public void SetGrid() {

        SetHeroListGrid();
        SetBuffListGrid();

        // Each SetGrid call adds one more subscription with +=, so running SetUI twice registers
        // OnClickHero twice.
        _heroGrid._onClickActionGameObject += OnClickHero;
    }

    private void SetHeroListGrid() {

        ArrayList gridData = new ArrayList();
        QueryForm.HeroInfoData tmpData;

        // The loop runs from jordy up to but not including player_max. Units with no HeroInfo
        // record are skipped, so the grid keeps enum order with gaps removed.
        for(eUnitName e = eUnitName.jordy; e < eUnitName.player_max; e++) {

            tmpData = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)e);

            if (tmpData == null) {
                // 없는 영웅은 걸러준다
                continue;
            }

            gridData.Add(tmpData);
        }

        _heroGrid.SetData(gridData);
    }

    public void SetBuffListGrid() {

        ArrayList gridData = new ArrayList();

        var data = GameData.GetTable<HeroBookBuff>().GetDic();

        foreach (var obj in data) {
            // Rows are added in the dictionary's enumeration order.
            gridData.Add(obj.Value);
        }

        _buffGrid.SetData(gridData);
    }

    public void ReSetBuffListGrid(int idx) {

        // The same idx is used both as the table key and as the grid item key for ReSetItem.
        Model.HeroBookBuff data = GameData.GetTable<HeroBookBuff>().GetData(idx);
        _buffGrid.ReSetItem(idx, data);
    }

    public void OnClickHero(GameObject go) {

    }

    void SetVisibleBehindPopup(bool active) {
        gameObject.SetActive(active);
    }
}
