/*
 * Drives the equipment awakening ("refinement") page for one gear part of a hero. Setup picks the
 * gear by part; SetUI loads the awaken table and step cap, then RefreshUI rebuilds everything from
 * the hero's current step. That rebuild checks whether the next step is affordable, previews the
 * stats after it, sums gold and material costs, and enables the upgrade button. Click_Refinement
 * sends the awaken request. On success it plays the smith animation, refreshes, and reports quest
 * progress. Each table row looked up by step holds the cost of advancing from that step.
 */
using Model;
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipSmeltRefinement : UIContentPage
{
    public UIDataModel.UIItemObject _currentGearInfo;
    public List<UIStatProperty> _beforePreoperty;
    public List<UIStatProperty> _afterPreoperty;

    public UILabel _curRefinementLvLabel;
    public UILabel _nextRefinementLvLabel;
    public GameObject _maxLevel;
    public GameObject _maxLevelNoti;
    public UITweenScore _warPoint;
    public UILabel _costGold;
    public Animator _refineAnimatmion;
    public SkeletonAnimation _smith;
    public GameObject _lvEffect;

    public UIBaseGrid _materialGrid;
    public UIButtonToogle _upgradeBtn;

    /// <summary>
    /// Number of steps the next click would request; RefreshUI sets it from GetMaxStep and
    /// GetCheckMaxEnableCount.
    /// </summary>
    private int _enableLevelUpCount;
    /// <summary>
    /// Either 0 or 1: set to 1 by CalEnableRefinementCount only when the next step's gold and items
    /// are all available.
    /// </summary>
    private int _maxEnableLevelUpCount;
    /// <summary>
    /// Highest awaken step, read from the balance table in SetUI.
    /// </summary>
    private int _maxRefinementCount;

    private QueryForm.HeroInfoData _currentHero;
    private DataForm.EquipAwaken _currentTableInfo;
    private PacketModel.SubHeroEquipment _gearInfo;

    UnitStat _stats;

    /// <summary>
    /// Why the last affordability check failed; ShowNoti picks a notice from it.
    /// </summary>
    private eCheckStatus _status;
    private DataTable.Equip_Awaken_Table _smeltTable;

    /// <summary>
    /// Material item index mapped to the total count required for the previewed steps; rebuilt by
    /// SetNextRefinementUI and shown by InitGrid.
    /// </summary>
    private Dictionary<int, int> _needTableList = new Dictionary<int, int>();

    /// <summary>
    /// Set at the end of SetUI; until then OnEnable does not touch the animators.
    /// </summary>
    private bool _isSettingFinsh = false;

    DataForm.BaseStats _BaseStatsInfo { get; set; }

    DataForm.BaseStats GetTableBaseStat(eUnitName name)
    {
        return GameData.GetTable<DataTable.Stats>().GetData(name);
    }

    void OnEnable()
    {
        if (_isSettingFinsh == false)
            return;

        PlayIdelAnimation();
    }

    public override void Init(eHeroInfoContentPage page)
    {
        base.Init(page);
        TweenInit();
    }

    public override void Show()
    {
        base.Show();
        PlayIdelAnimation();
    }

    public override void Setup(QueryForm.HeroInfoData data, eItem_Parts_Idx parts = eItem_Parts_Idx.non)
    {
        // Resolves the gear by hero number and part; RefreshUI and FindSmeltTableData depend on
        // it, so Setup must run before SetUI.
        _gearInfo = QueryData._HeroInfo.GetEquipItemToPart(data._heroInfo.hero_no, (int)parts);
        _currentHero = data;
    }

    public override void SetUI()
    {
        _smeltTable = GameData.GetTable<DataTable.Equip_Awaken_Table>();
        _maxRefinementCount = GameData.GetBalanceTableValueByInt(DataForm.Balance.Max_Awaken_Step);

        PlayIdelAnimation();
        RefreshUI();
        _isSettingFinsh = true;
    }

    public override void RefreshUI()
    {
        // The order below matters. The affordability count must exist before GetMaxStep.
        // SetWarPoint creates _stats, which both property setters read.
        _BaseStatsInfo = GetTableBaseStat((eUnitName)_currentHero._heroInfo.hero_seq);

        int meltingStep = QueryData._HeroInfo
            .FindHeroGearAwakenInfo(_currentHero._heroInfo.hero_no, (eItem_Parts_Idx)_gearInfo.item_parts_index);
        _currentTableInfo = GameData.GetTable<DataTable.Equip_Awaken_Table>()
            .FindData((int)_BaseStatsInfo.Role_Idx,
                (int)_BaseStatsInfo.SubType_Idx, _gearInfo.item_parts_index, meltingStep, (int)_BaseStatsInfo.Element);

        CalEnableRefinementCount();
        _enableLevelUpCount = GetMaxStep();

        SetCurrentRefinementLv(meltingStep);
        SetLevelUpCount(GetCheckMaxEnableCount());

        SetupBaseItem(_gearInfo);
        SetWarPoint();
        SetupNowPropertys();
        SetNextRefinementUI(GetMaxStep());
    }

    public void InitGrid()
    {
        // Materials are listed in descending item index order and wrapped in an ArrayList, the
        // type the grid accepts.
        var list = new List<ItemInfo_Scroll>();
        foreach (var key in _needTableList.Keys)
        {
            var obj = new ItemInfo_Scroll();
            obj.ItemIndex = key;        
            obj.ItemCount = _needTableList[key];
            obj.ShowAddMark = false;
            list.Add(obj);
        }

        list.Sort((xobj, yobj) =>
        {
            return yobj.ItemIndex.CompareTo(xobj.ItemIndex);
        });

        var gridList = new System.Collections.ArrayList();
        list.ForEach((o) =>
        {
            gridList.Add(o);
        });
        _materialGrid.SetData(gridList);

    }

    private void CalEnableRefinementCount()
    {
        // At or past the cap the lookup uses step 0 instead, but the max-level check below returns
        // before that row is used.
        int awakenStep = _currentTableInfo._table.Awaken_Step < _maxRefinementCount ? _currentTableInfo._table.Awaken_Step : 0;
        var data = FindSmeltTableData(awakenStep);

        _maxEnableLevelUpCount = 0;
        // Defaults to the max-level state with nothing affordable; each check below returns at its
        // first shortfall, so only the first failing requirement is recorded.
        _status = eCheckStatus.maxLv;

        if (data == null || IsCurrentStepMaxLv())
            return;

        if (data._table.Cost_Gold > QueryData._HeroInfo._MemberInfo.gold)
        {
            _status = eCheckStatus.lessGold;
            return;
        }

        if (data._table.Demand_Awaken_Stone_Idx > 0)
        {
            var itemData = QueryData._HeroInfo.GetItemData(data._table.Demand_Awaken_Stone_Idx);
            if (itemData == null || itemData.item_count < data._table.Demand_Awaken_Stone_Count)
            {
                _status = eCheckStatus.lessGearAwakenStone;
                return;
            }
        }

        if (data._table.Demand_Key_Item_Idx > 0)
        {
            var itemData = QueryData._HeroInfo.GetItemData(data._table.Demand_Key_Item_Idx);
            if (itemData == null || itemData.item_count < data._table.Demand_Key_Item_Count)
            {
                _status = eCheckStatus.lessGearAwakenKeyStoneItem;
                return;
            }
        }

        _maxEnableLevelUpCount = 1;
    }

    /// <summary>
    /// Previews the result of levelUp more steps. It sums gold and merges materials by item index
    /// over the rows for the current step onward. It adds the difference between the target row's
    /// base stats and the current row's to the unit's current totals. For example, at step 3 with
    /// levelUp 1, it charges row 3's cost and adds row 4 minus row 3 to each of the 33 stats.
    /// </summary>
    private void SetNextRefinementUI(int levelUp)
    {
        float[] totalStat = new float[33];

        float[] unitOriginStat = _stats.GetTotalStatValueAll();

        int needGold = 0;
        int refinementLv = _currentTableInfo._table.Awaken_Step;

        DataForm.EquipAwaken curData = null, nextData = null;
        _needTableList.Clear();
        for (int i = 0; i < levelUp; ++i)
        {
            var data = FindSmeltTableData(refinementLv + i);
            needGold += data._table.Cost_Gold;

            if (data._table.Demand_Awaken_Stone_Idx > 0)
            {
                if (_needTableList.ContainsKey(data._table.Demand_Awaken_Stone_Idx))
                {
                    _needTableList[data._table.Demand_Awaken_Stone_Idx] += data._table.Demand_Awaken_Stone_Count;
                }
                else
                {
                    _needTableList.Add(data._table.Demand_Awaken_Stone_Idx, data._table.Demand_Awaken_Stone_Count);
                }
            }

            if (data._table.Demand_Key_Item_Idx > 0)
            {
                if (_needTableList.ContainsKey(data._table.Demand_Key_Item_Idx))
                {
                    _needTableList[data._table.Demand_Key_Item_Idx] += data._table.Demand_Key_Item_Count;
                }
                else
                {
                    _needTableList.Add(data._table.Demand_Key_Item_Idx, data._table.Demand_Key_Item_Count);
                }
            }
        }

        // Keeps a step-0 preview from comparing row 0 with itself when levelUp is 0.
        int refinementLv2 = refinementLv == 0 && levelUp == 0 ? 1 : refinementLv + levelUp;

        curData = FindSmeltTableData(refinementLv);
        nextData = FindSmeltTableData(refinementLv2);

        // At the cap nothing more can be spent, so the material list is emptied and no stat
        // difference is added.
        if (IsCurrentStepMaxLv())
        {
            _needTableList.Clear();
        }

        for (eProperty i = eProperty.P_Atk; (int)i < 33; ++i)
        {
            totalStat[(int)i] += unitOriginStat[(int)i];

            if (IsCurrentStepMaxLv() == false)
            {
                totalStat[(int)i] += (nextData._baseStat._Data[(int)i] - curData._baseStat._Data[(int)i]);
            }
        }

        needGold = refinementLv != _maxRefinementCount ? needGold : 0;

        SetAfterStat(totalStat);
        SetNeedGold(needGold);
        InitGrid();

        BLUtils.SetGameObjectActive(_maxLevelNoti.gameObject, IsCurrentStepMaxLv());

        // The button is active only below the cap, with one affordable step, and when the preview
        // does not ask for more steps than are affordable.
        var b = !IsCurrentStepMaxLv() && _maxEnableLevelUpCount >= 1;
        _upgradeBtn.Setup(b && !(levelUp > _maxEnableLevelUpCount));
    }

    private DataForm.EquipAwaken FindSmeltTableData(int step)
    {
        return _smeltTable.FindData(
            (int)_BaseStatsInfo.Role_Idx,
            (int)_BaseStatsInfo.SubType_Idx,
            _gearInfo.item_parts_index, step, (int)_BaseStatsInfo.Element);
    }

    private void TweenInit()
    {
        _warPoint.Init();
    }

    private void PlayIdelAnimation()
    {
        _refineAnimatmion.Play("smith_standing");
        UISpineAnimator.Play(_smith, "standing", true);
    }

    private void PlayRefinementAnimation()
    {
        AnimatorWrapper.Stop(_refineAnimatmion);
        AnimatorWrapper.Play(_refineAnimatmion, "smith_melting", 0, 0.0f, 1.0f);
        UISpineAnimator.Play(_smith, "smelting", false);
        UISpineAnimator.Add(_smith, "standing", true);
    }

    public void ActiveEffect(int count)
    {
        // Turning the effect off first makes reactivation restart it even if it was already
        // active.
        _lvEffect.SetActive(false);
        _lvEffect.SetActive(true);
    }

    public void SetupBaseItem(PacketModel.SubHeroEquipment item)
    {
        BLUtils.SetGameObjectActive(_maxLevel, IsCurrentStepMaxLv());
        _currentGearInfo.SetupGearBaseItem(item.item_index, item.reinforce_level, item._itemHeader._Item_Grade_Idx, false);
    }

    public void SetCurrentRefinementLv(int lv)
    {
        SetRefinementLv(_curRefinementLvLabel, lv);
    }

    public void SetNextRefinementLv(int lv)
    {
        SetRefinementLv(_nextRefinementLvLabel, lv);
    }

    private void SetRefinementLv(UILabel label, int lv)
    {
        var stepString = DataString.GetUIString("equip_awaken_value", "<>value<>", lv.ToString());
        BLUtils.SetLabelText(label, stepString);
    }

    private void SetWarPoint()
    {
        CreateStat();
        _warPoint.Init();
        _warPoint.StartCounter(GetWarPoint());
    }

    private void CreateStat()
    {
        _stats = new UnitStat(_BaseStatsInfo.Unit_Idx, _currentHero, true);
    }

    public int GetWarPoint()
    {
        return _stats.CalcWarPoint();
    }

    private void SetLevelUpCount(int count)
    {
        // At the cap the label shows the current step instead of a step beyond it.
        int refinementLv = IsCurrentStepMaxLv() ? _currentTableInfo._table.Awaken_Step : _currentTableInfo._table.Awaken_Step + count;
        SetNextRefinementLv(refinementLv);
    }

    private void SetupNowPropertys()
    {
        // The two slots take the stat types named by the current table row and show the unit's
        // present totals for them.
        float[] totalStat = _stats.GetTotalStatValueAll();

        _beforePreoperty[0].statProperty = (eProperty)_currentTableInfo._table.Stat_Type1;
        _beforePreoperty[1].statProperty = (eProperty)_currentTableInfo._table.Stat_Type2;

        _beforePreoperty.ForEach(obj => {
            BLUtils.CreatUIProperty(totalStat, obj);
        });
    }

    private void SetAfterStat(float[] afterStat)
    {
        _afterPreoperty[0].statProperty = (eProperty)_currentTableInfo._table.Stat_Type1;
        _afterPreoperty[1].statProperty = (eProperty)_currentTableInfo._table.Stat_Type2;

        // Gives the helper both current and projected totals so each slot can show the change.
        BLUtils.CreatHaveUIProperty(_stats.GetTotalStatValueAll(), afterStat, _afterPreoperty, true);
    }

    private void SetNeedGold(int totalGold)
    {
        _costGold.text = BLUtils.SetCommaString(totalGold);
        BLUtils.SetCostColor(_costGold, QueryData._HeroInfo._MemberInfo.gold, totalGold);
    }

    private void ShowNoti()
    {
        if (_status == eCheckStatus.maxLv)
        {
            CreatePopNotice.MaxGearSmeltLevel();
        }
        else if (_status == eCheckStatus.lessGearAwakenStone || _status == eCheckStatus.lessGearAwakenKeyStoneItem)
        {
            CreatePopNotice.LessGearAwakenItemes();
        }
        else if (_status == eCheckStatus.lessGold)
        {
            CreatePopNotice.LessGold();
        }
    }

    //************************************************************
    // BTN - CALLBACK
    //************************************************************

    public void Click_Refinement()
    {
        // With nothing affordable the click count is forced to 0, which routes to the notice for
        // the recorded status.
        int clickCount = _maxEnableLevelUpCount != 0 ? _enableLevelUpCount : 0;
        if (clickCount == 0 || clickCount > _maxEnableLevelUpCount)
        {
            ShowNoti();
            return;
        }

        // Errors during this request show a dialog; the handler is cleared on success so it does
        // not stay attached.
        Network.ServerControl._RealServer._OnError = ErrorCallBack;
        // Requests the absolute target step (current step plus the click count), not an increment.
        Network.ServerControl._RealServer.HeroEquipAwken(_currentHero._heroInfo.hero_no,
            _currentTableInfo._table.Awaken_Step + clickCount, _gearInfo.item_parts_index,
            (result) =>
            {
                Network.ServerControl._RealServer._OnError = null;
                PlayRefinementAnimation();

                UIManager._Instance.UpdateTopMenu();
                SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.LevelUp, 1.0f);

                RefreshUI();

                if (_refreshUICallBack != null)
                    _refreshUICallBack(true);

                // One awakening is counted toward the quest per successful request.
                QuestProcessMgr.Check_HeroGearAwkenCnt_Complete(1);
            });
    }

    /// <summary>
    /// Since _maxEnableLevelUpCount is only 0 or 1 and RefreshUI first sets _enableLevelUpCount
    /// from GetMaxStep, this returns 1 unless the current step is already the cap, where it returns
    /// 0.
    /// </summary>
    private int GetCheckMaxEnableCount()
    {
        if (_maxEnableLevelUpCount > 0)
        {
            _enableLevelUpCount = IsNextStepMax() ? _maxEnableLevelUpCount : _enableLevelUpCount;
            return _enableLevelUpCount;
        }

        _enableLevelUpCount = IsCurrentStepMaxLv() ? 0 : 1;
        return _enableLevelUpCount;
    }

    public void ErrorCallBack(int errorKey)
    {
        Singleton<NetWorkErrorManager>._Instance.CreateDialogueErrorMsg(errorKey.ToString());
    }

    public bool IsCurrentStepMaxLv()
    {
        if (_currentTableInfo._table.Awaken_Step >= _maxRefinementCount)
            return true;
        return false;
    }

    public int GetMaxStep()
    {
        // Never returns 0, so the preview always covers one step even when it cannot be afforded.
        return _maxEnableLevelUpCount != 0 ? _maxEnableLevelUpCount : 1;
    }

    public bool IsNextStepMax()
    {
        if ((_currentTableInfo._table.Awaken_Step + _enableLevelUpCount) >= _maxRefinementCount)
            return true;
        return false;
    }
}
