/*
 * Provides the shared base for hero-selection popups that place owned heroes into numbered team
 * slots. Each UnitSlotData ties one slot to the chosen hero's data, the grid item it came from
 * (_original) and the copy shown in the slot (_clone). Derived classes supply the save file name,
 * the grid contents, the slots and the insert logic through virtual hooks. This class handles role
 * and recommendation filtering, saving and loading slot heroes, totalling war points, and per-slot
 * effects and Spine models. Grid rebuilds from tab toggles are held back until
 * _onStartCheckToogleCb is set.
 */
using System.Collections;
using System.Collections.Generic;
///<summary>
///  조각 영웅 노출을 제외하고, 획득한 영웅만 노출 시키도록 되어 있음.
///  내 영웅 목록, swap, 던전 입장
///  입장시간에 영웅ID와 레벨 payload 에 해서 보냄.
///</summary>
using UnityEngine;

using UnityEngine.UI;
using DataTable;

/// <summary>
/// State for one team slot. A slot counts as filled when _clone is non-null, and that is the test
/// used by saving, war point totals and the start check.
/// </summary>
public class UnitSlotData
{
    public UIDataModel.UIUnitData _unitData;
    public UIDataModel.UIUnitObject _original;
    public UIDataModel.UIUnitObject _clone;

    public eTeamSlotName _eTeamSlot;
    public eUnitName _currentSlotUnitName;

    public UnitSlotData(eTeamSlotName eTeamSlot)
    {
        _eTeamSlot = eTeamSlot;
        _currentSlotUnitName = eUnitName.none;
    }

    public void SetSlotInfo(eUnitName name, UIDataModel.UIUnitData data)
    {
        _currentSlotUnitName = name;
        _unitData = data;
    }

    /// <summary>
    /// Resets every reference and the name together, so no stale _original or _clone survives a
    /// release.
    /// </summary>
    public void ClearInfo()
    {
        _unitData = null;
        _original = null;
        _clone = null;
        _currentSlotUnitName = eUnitName.none;
    }
}

public class UIPopHeroSelecter : UIBaseModel
{
    ///<summary> all, 탱커, 워리어, 서포터, 추천 5개 정도.. </summary>
    protected eGridSortType current_grid_type = eGridSortType.all;

    protected List<UIDataModel.UIUnitData> _myTeamUnitList = new List<UIDataModel.UIUnitData>();

    protected List<UnitSlotData> _slotList;

    public UIBaseGrid _heroGrid;
    public UIPopSeleHeroComponent _component;

    protected UITweenScore _tweenScore;
    protected GameObject _popError;

    /// <summary>
    /// Stays false until a derived class sets it. Until then, toggle callbacks never call
    /// CreateGrid, which stops startup toggle events from rebuilding the grid.
    /// </summary>
    protected bool _onStartCheckToogleCb = false;

    /// <summary>
    /// Hero names read from the save file, in saved order. InsertSaveUserHero places them into
    /// slots.
    /// </summary>
    protected List<eUnitName> _loadedUserDataList = new List<eUnitName>();

    private List<GameObject> _appearEffect = new List<GameObject>();
    private List<GameObject> _readyEffect = new List<GameObject>();

    ///<summary>
    /// Derived Class 에게 맡김으로써, 묶일수 있는 함수 부분.
    ///</summary>
    #region Virtual Method

    protected virtual string GetSaveFileName()
    {
        // The default returns null. Derived classes that save or load slots must override it to
        // give a file name.
        return null;
    }

    ///<summary>
    /// 필터로 시선/서포터/딜러 있는데, 소팅 목록 기준으로 표기 변환.
    ///</summary>
    protected virtual void CreateGrid(eGridSortType eType)
    { }

    protected virtual void CreateSlot()
    {

    }

    protected virtual void CheckStartBtnActive()
    {
    }

    protected virtual void SetStyle()
    {
    }

    #endregion <--

    public void HideLeaderSkill()
    {
        _component._leaderSkill.gameObject.SetActive(false);
    }

    ///<summary>
    /// 저장 데이타 를 기준으로 Grid 유닛을 출력.
    ///</summary>
    protected virtual void InsertSaveUserHero()
    {
        //Grid 영웅 정보 받아 오기
        var gridChildsInfo = _heroGrid.GetAllItemObject();

        // For each saved name, in order, the first grid item with data, a positive _unique_idx and
        // a matching name is inserted. The break keeps it to one item per name.
        for (int i = 0; i < _loadedUserDataList.Count; ++i)
        {
            for (int j = 0; j < gridChildsInfo.Count; ++j)
            {
                var childeData = gridChildsInfo[j].GetComponent<UIDataModel.UIUnitObject>();
                if (childeData._data != null)
                {
                    if (childeData._data._unique_idx > 0)
                    {
                        var temp = childeData._data;
                        if (temp._name == _loadedUserDataList[i])
                        {
                            // Inserts without counting war points, and plays the hero sound only
                            // when that item's _teamSlotName is slot_1.
                            InsertTeamPlayer(childeData.gameObject,
                                                false,
                                                //playSound :
                                                (childeData._teamSlotName == eTeamSlotName.slot_1) ? true : false);
                            break;
                        }
                    }
                }
            }
        }

        // The total is refreshed once, half a second later, because these inserts skip war point
        // counting. Invoke finds the method by its string name, so renaming UpDateWarPoint breaks
        // this call.
        Invoke("UpDateWarPoint", 0.5f);
    }
    #region 이벤트등록

    /// <summary>
    /// Every tab object gets the click sound, and each component callback is routed to the matching
    /// TabCB method. Each call adds another subscription.
    /// </summary>
    protected virtual void RegistBtn()
    {
        // 시선, 탱커, 서포터, 딜러, 추천 으로 정렬 합니다..
        for (int i = 0; i < _component._tabObj.Length; ++i)
        {
            var det = _component._tabObj[i];
            UIEventListener.Get(det).onClick += TabBtn_Click;
        }

        _component._tabAllHeroCallBack += TabCBAllHeroShow;

        _component._tabTankerHeroCallBack += TabCBShowTanker;

        _component._tabDealerHeroCallBack += TabCBShowDealer;

        _component._tabSupportHeroCallBack += TabCBShowSupport;

        _component._tabRecommendCallBack += TabCBShowRecommend;
    }

    public virtual void TabBtn_Click(GameObject obj)
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.RollDown_Menu_Btn);
    }

    #endregion

    #region 기능부분

    protected virtual void InsertTeamPlayer(GameObject go, bool isWarPointCount, bool playHeroSound)
    {

    }

    protected virtual void InitInsertPlayer(UIDataModel.UIUnitData data, bool isWarPointCount, bool playHeroSound)
    {
    }

    ///<summary>
    /// 전투력 순, 등급 순에 해당 하는 부분을  Data Sorting 을 해서 Grid set .
    ///</summary>
    protected virtual void SetGridSortType(ref System.Collections.ArrayList dataList, eGridSortType eType, System.Func<UIDataModel.UIUnitData, UIDataModel.UIUnitData> func = null)
    {
        // When func is given, it can replace each entry before filtering, and the returned entry
        // is what gets added.
        for (int i = 0; i < _myTeamUnitList.Count; ++i)
        {
            UIDataModel.UIUnitData info = _myTeamUnitList[i];
            if (func != null)
            {
                info = func(info);
            }
            if (eType == eGridSortType.all)
            {
                dataList.Add(info);
            }
            else
            {
                // Role filters read _baseUnitData without a null check. An eType value not handled
                // below adds nothing.
                if (eType == eGridSortType.Tanker)
                {
                    if (info._baseUnitData.Role_Idx == eUnitRole.tanker)
                    {
                        dataList.Add(info);
                    }
                }
                else if (eType == eGridSortType.DameageDealer)
                {
                    if (info._baseUnitData.Role_Idx == eUnitRole.dealer)
                    {
                        dataList.Add(info);
                    }
                }
                else if (eType == eGridSortType.Support)
                {
                    if (info._baseUnitData.Role_Idx == eUnitRole.supporter)
                    {
                        dataList.Add(info);
                    }
                }
                else if (eType == eGridSortType.Recommend)
                {
                    if (info._recommendHero > 0) // 값이 0보다 크면 추천 테이블에 있는 영웅.
                    {
                        dataList.Add(info);
                    }
                }
            }
        }
    }

    protected void PlayInsertSound()
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.HeroSelectInsert);
    }

    protected void PlayReleaseSound()
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.HeroSelectRelease);
    }

    /// <summary>
    /// Returns the first slot whose clone holds the hero with this unique index, or null when no
    /// filled slot matches.
    /// </summary>
    protected UnitSlotData FindSlotUnitData(long unique_idx)
    {
        return _slotList.Find(find_slot =>
        {
            return (find_slot._clone != null
                    && find_slot._clone._data._unique_idx == unique_idx);
        });
    }

    protected UnitSlotData FindSlotUnitData(eTeamSlotName slotName)
    {
        return _slotList.Find(find_slot =>
        {
            return (find_slot._eTeamSlot == slotName);
        });
    }

    protected virtual void SetupOriginalSlot()
    {
        _slotList.ForEach(obj =>
        {
            if (obj._clone != null)
            {
                // 화면에 배치되어 있지 않는 객체도 조회가 되게 수정
                // (Snap Move 기능이 추가되어 수정)

                obj._original = null;

                // If the grid has no item with the clone's unique index, _original stays null
                // after the reset above.
                GameObject original = _heroGrid.GetItemGameObject(obj._clone._uniqueIdx);

                if (original != null)
                {
                    obj._original = original.GetComponent<UIDataModel.UIUnitObject>();
                }
            }
        });
    }

    protected virtual void UpDateWarPoint()
    {
        float total_war_point = 0f;
        // Sums the war points of filled slots and rounds the total. For example, 1200.4 + 800.3 =
        // 2000.7, which is shown as 2001.
        _slotList.ForEach(obj =>
        {
            if (obj._clone != null)
            {
                total_war_point += obj._clone._data._warPoint;
            }
        });
        // The comma flag is set before the counter starts, so the animated number is formatted
        // from its first frame.
        _tweenScore._IsComma = true;
        _tweenScore.StartCounter(Mathf.RoundToInt(total_war_point));
    }

    #endregion <--기능부분

    protected virtual void MyTeamitemClicked(GameObject go)
    {
        // ItemClickPreviousCheck lets derived classes block the insert; the default always allows
        // it.
        if (ItemClickPreviousCheck(go))
        {
            InsertTeamPlayer(go,
                              true,
                              true);
        }
    }

    protected virtual bool ItemClickPreviousCheck(GameObject go)
    {
        return true;
    }

    protected virtual void InitGrid()
    {
        // Unlike UIPopHeroList.InitGrid, no handler is removed first, so each call adds another
        // MyTeamitemClicked handler.
        _heroGrid._onClickActionGameObject += MyTeamitemClicked;
    }

    #region 슬롯 영웅 저장/ 로드

    ///<summary>
    /// save 대상.
    ///</summary>
    protected virtual void SaveHeroSlot()
    {
        // Stores names in _slotList order and skips empty slots. With slots 1 and 3 filled, the
        // file holds two names and no gap.
        var unitSlot = new List<eUnitName>();
        _slotList.ForEach(obj =>
                           {
                               if (obj._clone != null)
                               {
                                   unitSlot.Add(obj._clone._data._name);
                               }
                           });
        BLUtils.SaveUnitList(unitSlot, GetSaveFileName());
    }

    protected virtual void SetHeroSlotToUserSaveData()
    {
        //파일 읽어 들이기.
        _loadedUserDataList = BLUtils.LoadUnitList(GetSaveFileName());
        // LoadUserOtherData is used as the fallback source only when the save file gives no names.
        if (_loadedUserDataList.Count == 0)
        {
            LoadUserOtherData();
        }
    }

    protected virtual void LoadUserOtherData()
    {

    }

    #endregion <--슬롯 영웅 저장/ 로드

    protected virtual void CreatErrorPopLeaderSlotEmpty()
    {
    }

    protected virtual void EnableCheckGameStart(System.Action<bool> enterAble)
    {
        var find_slot_1 = FindSlotUnitData(eTeamSlotName.slot_1);
        // Start is allowed only when slot_1 exists and holds a clone; the other slots are not
        // checked.
        enterAble(find_slot_1 != null && find_slot_1._clone != null);
    }

    #region 토글버튼

    public void TabCBAllHeroShow(bool isIn)
    {
        if (isIn == true)
        {
            if (_onStartCheckToogleCb == true)
            {
                CreateGrid(eGridSortType.all);
            }
        }
    }

    public void TabCBShowTanker(bool isIn)
    {
        if (isIn == true)
        {
            if (_onStartCheckToogleCb == true)
            {
                CreateGrid(eGridSortType.Tanker);
            }
        }
    }

    public void TabCBShowDealer(bool isIn)
    {
        if (isIn == true)
        {
            if (_onStartCheckToogleCb == true)
            {
                CreateGrid(eGridSortType.DameageDealer);
            }
        }
    }

    public void TabCBShowSupport(bool isIn)
    {
        if (isIn == true)
        {
            if (_onStartCheckToogleCb == true)
            {
                CreateGrid(eGridSortType.Support);
            }
        }
    }

    public void TabCBShowRecommend(bool isIn)
    {
        if (isIn == true)
        {
            if (_onStartCheckToogleCb == true)
            {
                CreateGrid(eGridSortType.Recommend);
            }
        }
    }

    #endregion


    #region 앞단에서 진행되어어 하는 이펙트(Heoero Select)

    protected void CreateAppearEffects()
    {
        CreateEffects(ref _appearEffect, "UI/Effect/point_eff");
    }

    protected void StopAppearEffect(eTeamSlotName slot)
    {
        StopEffect(slot, _appearEffect);
    }

    protected void PlayAppearEffect(eTeamSlotName slot)
    {
        PlayEffect(slot, _appearEffect);
    }

    protected void CreateReadyEffects()
    {
        CreateEffects(ref _readyEffect, "UI/Effect/final_effect");
    }

    protected void StopReadyEffect(eTeamSlotName slot)
    {
        StopEffect(slot, _readyEffect);
    }

    protected void PlayReadyEffect(eTeamSlotName slot)
    {
        PlayEffect(slot, _readyEffect);
    }

    /// <summary>
    /// Creates one effect per slot model, in slot model order. Play and Stop index this list, so
    /// Create must run first.
    /// </summary>
    private void CreateEffects(ref List<GameObject> effects, string resName)
    {
        for (int i = 0; i < _component._slotModelList.Count; ++i)
        {
            GameObject obj = null;
            UIManager._Instance.CreateUIHeroEffect(ref obj, _component._slotModelList[i]._heroEffectAnchor.gameObject, resName);
            effects.Add(obj);
        }
    }

    private void PlayEffect(eTeamSlotName slot, List<GameObject> effects)
    {
        // Converts the slot enum to a list index; a slot whose enum value is 1 maps to index 0.
        int idx = (int)slot - 1;
        UIManager._Instance.PlayUIHeroEffect(effects[idx]);
    }

    private void StopEffect(eTeamSlotName slot, List<GameObject> effects)
    {
        int idx = (int)slot - 1;
        UIManager._Instance.StopUIHeroEffect(effects[idx]);
    }

    protected virtual void SetHeroSpine(UnitSlotData slotData)
    {
        eTeamSlotName eTeamSlot = slotData._eTeamSlot;

        UIHeroSpine heroSpine = GetHeroSpine(slotData._eTeamSlot);
        GameObject v = heroSpine.gameObject;
        // The slot must hold owned-hero data, because _HeroData is used without a null check. The
        // model uses the hero's weapon skin and the attack01 animation.
        QueryForm.HeroInfoData heroInfoData = slotData._unitData._HeroData;
        int orderInLayer = GetHeroSpineOrderInLayer(eTeamSlot);
        heroSpine.SetHeroSpine(v, heroInfoData, heroInfoData.GetUseWeaponSkinIndex(), orderInLayer, eUnitAnimation.attack01);
    }

    private int GetHeroSpineOrderInLayer(eTeamSlotName eTeamSlot)
    {
        // Gives lower-numbered slots a higher sorting order, so they draw in front. Value 1 gives
        // 30, 2 gives 20 and 3 gives 10.
        return (4 - (int)eTeamSlot) * 10;
    }

    protected void DeleteHeroSpine(UnitSlotData slotData)
    {
        GetHeroSpine(slotData._eTeamSlot).DestorySpine();
    }

    private UIHeroSpine GetHeroSpine(eTeamSlotName eTeamSlot)
    {
        // Uses the same value-minus-one mapping as the effect lists, so slot models and effects
        // share indices.
        int idx = (int)eTeamSlot - 1;
        return _component._slotModelList[idx]._heroSpine;
    }

    #endregion
}
