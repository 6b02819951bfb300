/*
 * Builds a side list of hero entries from the loaded hero data, tracks which hero is selected and
 * keeps that entry highlighted and targeted by the scroll helper. Setup must run first. It creates
 * the entries, stores the click callback and current selection, refreshes the highlights, then
 * waits until the end of the frame before focusing. Each entry reports clicks back through
 * OnClickHero, which swaps the selection and notifies the owner. The UpdateHero overloads push
 * fresh data into existing entries, matched by hero number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System;
using UIDataModel;

public class HeroSideControllor : MonoBehaviour {
    public GameObject _sideUnitPrefab;

    public GameObject _offsetGrid;
    public UIGrid _grid;
    public UITargetTo _targetTo;

    const int SHOW_TWEEN = 100;
    const int HIDE_TWEEN = 500;

    /// <summary>
    /// Entries in display order. Each entry's _Seq equals its index here, because CreateGrid adds
    /// them in sequence starting from zero.
    /// </summary>
    List<SideHeroInfo> _sideHeros = new List<SideHeroInfo>();

    Action<QueryForm.HeroInfoData> _onClickCallback;

    QueryForm.HeroInfoData _selectedHero;
  
	public void Setup(Action<QueryForm.HeroInfoData> onClickCallback, QueryForm.HeroInfoData selectedHero){
        CreateGrid();
        _onClickCallback = onClickCallback;
        _selectedHero = selectedHero;
        UpdateSelected();
        SetupStartingFoucsForSelectedHero();
    }

    void CreateGrid() {

        List<QueryForm.HeroInfoData> heroInfoList = new List<QueryForm.HeroInfoData>();
        List<UIUnitData> unitDataList = new List<UIUnitData>();

        // Heroes saved under the selected-hero key, used below to flag each hero's save-slot
        // membership.
        var saveHero = BLUtils.LoadUnitList(ConstValues.FileSave._file_save_select_Hero_Key);

        QueryData._HeroInfo._HeroInfoDataList.ForEach(obj => {
            UIUnitData data = new UIUnitData();
            data._isSaveSlotHero = BLUtils.IsInSlotUnit((eUnitName)obj._heroInfo.hero_seq, saveHero);
            data.CreateSideHeroObject(obj, obj._heroInfo.hero_level, obj._heroInfo.hero_no, obj._heroInfo.hero_star,
                (ePromotion)obj._heroInfo.hero_grade, (eUnitName)obj._heroInfo.hero_seq);
            unitDataList.Add(data);
        });

        // The sorters are registered before SortData runs. The entries below are then created in
        // the resulting order.
        UIUnitSorter.AddSaveSlotHeroSorter();
        UIUnitSorter.AddSummonAbleSorter();
        UIUnitSorter.SortData(eUnitSort.CollectedStatus,ref unitDataList);

        unitDataList.ForEach(obj => {
            heroInfoList.Add(obj._HeroData);
        });

        int seq = 0;
        heroInfoList.ForEach((obj) => {
            GameObject newHeroObj = BLUtils.CopyGameObjectWithParent(_sideUnitPrefab, _grid.gameObject);
            SideHeroInfo info = newHeroObj.GetComponent<SideHeroInfo>();

            // seq is the entry's position in the sorted list. FoucsSelectedHero later compares it
            // against the bottom limit.
            info.Setup(seq, obj, OnClickHero);
            _sideHeros.Add(info);
            seq++;
        });

        _grid.Reposition();
    }

    void FoucsSelectedHero()
    {
        // Focusing only happens with at least five entries. With four or fewer, the method returns
        // without touching the target.
        bool isLessThen5 = _sideHeros.Count > 4;
        if(!isLessThen5) return;

        SideHeroInfo selectedData = _sideHeros.Find((o) => o._heroData._heroInfo.hero_no == _selectedHero._heroInfo.hero_no);
        // Entries at seq 0 and 1 leave the target unchanged. From seq 2 the selected entry itself
        // is targeted, until it falls in the last three positions; there the target is clamped to
        // the entry at Count - 3. Example: with 10 entries the limit is 7, so selecting seq 8 or 9
        // targets seq 7.
        if(selectedData != null && selectedData._Seq > 1)
        {
            int buttomLimitSeq = _sideHeros.Count - 3;
            if (selectedData._Seq < buttomLimitSeq)
            {
                _targetTo.targetObject = selectedData.gameObject;
            }
            else
            {
                SideHeroInfo buttonLimitData = _sideHeros.Find((o) => o._Seq == buttomLimitSeq);
                _targetTo.targetObject = buttonLimitData.gameObject;
            }
        }
    }

    public void OnClickHero(QueryForm.HeroInfoData data) {
        // Heroes are compared by hero number, not by reference. Clicking the hero that is already
        // selected only plays its selection sound.
        if(data._heroInfo.hero_no != _selectedHero._heroInfo.hero_no)
        {
            _selectedHero = data;
            if (_onClickCallback != null)
            {
                _onClickCallback(data);
                UpdateSelected();
            }
        }
        else
        {
            UIUnitSound.PlaySound_Select((eUnitName)data._heroInfo.hero_seq);
        }
    }

    void UpdateSelected()
    {
        foreach(var hero in _sideHeros)
        {
            hero.SetSelect(hero._heroData._heroInfo.hero_no == _selectedHero._heroInfo.hero_no);
        }
    }

    void SetupStartingFoucsForSelectedHero()
    {
        StartCoroutine(WaitEndFrameCenterOn());
    }

    /// <summary>
    /// Deferring to the end of the frame means the entries created and repositioned in Setup
    /// already exist when the target is chosen.
    /// </summary>
    IEnumerator WaitEndFrameCenterOn()
    {
        yield return new WaitForEndOfFrame();
        FoucsSelectedHero();
    }

    public void UpdateHero() {
        QueryData._HeroInfo._HeroInfoDataList.ForEach((obj) => {
            var heroInfo = _sideHeros.Find((finder) => {
                return finder._heroData._heroInfo.hero_no == obj._heroInfo.hero_no;
            });
            // A hero without a side entry gives null here and is skipped.
            if (heroInfo != null)
            {
                heroInfo.UpdateHero(obj);
            }
        });
    }

    /// <summary>
    /// Refreshes only the entry whose hero number matches currentData. No entry is added if none
    /// matches.
    /// </summary>
    public void UpdateHero(QueryForm.HeroInfoData currentData) {
        var heroInfo = _sideHeros.Find((finder) => {
            return finder._heroData._heroInfo.hero_no == currentData._heroInfo.hero_no;
        });
        if( heroInfo != null)
        {
            heroInfo.UpdateHero(currentData);
        }
        
    }


    public  void OnClickNext() {

    }

    public  void OnClickPrv() {

    }
}
