/*
 * Shows a boss's name, level, element and a layered HP bar that empties phase by phase. Setup
 * follows the monster table chain from the boss's own entry through Monster_Phase_Idx to collect
 * one stats row per phase. It then turns each row's Monster_Phase_Hp percentage into an HP band
 * and shows the first band. UpdateHp maps current HP onto the active band and advances to the next
 * phase when that band is used up.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using DataForm;
using DataTable;

public class UIPVEBossInfo : MonoBehaviour
{
    public UISlider _hpSlider;
    public Unit _unit;
    public UILabel _lv;
    public UILabel _name;
    public List<UISprite> _gagueList;
    public UISprite _element;
    private bool isActive;
    private List<PhaseHpInfo> _phaseHpInfo = new List<PhaseHpInfo>();
    private float _maxHp;
    private PhaseHpInfo _currentPhaseInfo;
    private int _phaseCount;
    /// <summary>
    /// False from Setup until Clear.
    /// </summary>
    public bool _CanUse = true;
    
    struct PhaseHpInfo
    {
        /// <summary>
        /// Counts down: the first phase gets the largest index and the last phase gets 1; it
        /// selects gauge _pahseIdx - 1.
        /// </summary>
        public int _pahseIdx;
        public float _maxHp;
        public float _hpGap;
    }
    
    public void Setup(Unit unit)
    {
        _CanUse = false;
        _phaseCount = 0;
        _unit = unit;
        SetLevel(unit._UnitLevel);
        SetName(DataString._BaseString.GetString(eStringTableName.String_Monster_Name, (int) unit._UnitName));
        _maxHp = unit._HPMax;
        SetPhaseInfo(SetTableList(unit._UnitName));
        SetPhase(_phaseCount);
        
        BLUtils.SetupElementSpr(_element, _unit._UnitElement);
    }

    private void SetPhase(int count)
    {
        _gagueList.ForEach(obj=>obj.gameObject.SetActive(false));

        if (count >= _phaseHpInfo.Count)
        {
            //페이즈 없는 몬스테 Return
            return;
        }

        _currentPhaseInfo = _phaseHpInfo[count];

        if (_currentPhaseInfo._pahseIdx > 1)
        {
            // Filling the next lower gauge first leaves it full behind the current one, so the
            // following phase is already visible as the top gauge drains.
            _hpSlider.foregroundWidget = _gagueList[_currentPhaseInfo._pahseIdx - 2];  
            _hpSlider.value = 1;
        }
        
        _hpSlider.foregroundWidget = _gagueList[_currentPhaseInfo._pahseIdx -1];
        _hpSlider.value = 1;

        _gagueList[_currentPhaseInfo._pahseIdx - 1].gameObject.SetActive(true);
        _gagueList[_currentPhaseInfo._pahseIdx - 1].fillAmount = 1;

        if (_currentPhaseInfo._pahseIdx > 1)
        {
            _gagueList[_currentPhaseInfo._pahseIdx - 2].enabled = true;
            _gagueList[_currentPhaseInfo._pahseIdx - 2].gameObject.SetActive(true);
            _gagueList[_currentPhaseInfo._pahseIdx - 2].fillAmount = 1;
        }
    }

    private void SetPhaseInfo(List<BaseStats> list)
    {
        _phaseHpInfo.Clear();
        int idx = 0;
        float maxHp = _maxHp;

        foreach (var baseStatData in list)
        {
            PhaseHpInfo info = new PhaseHpInfo();
            // Example with 1,000 max HP and phase percentages 60, 30, 0: the bands become gap 600
            // size 400 index 3, gap 300 size 300 index 2, and gap 0 size 300 index 1.
            float baseCurrentMaxHp = _maxHp * baseStatData._MonsterState.Monster_Phase_Hp * 0.01f;
            info._maxHp = maxHp - baseCurrentMaxHp;
            info._hpGap = baseCurrentMaxHp;
            info._pahseIdx = list.Count - idx;
            maxHp = baseCurrentMaxHp;
            idx++;
            _phaseHpInfo.Add(info);
        }
    }

    private List<BaseStats> SetTableList(eUnitName unitName)
    {
        List<BaseStats> list = new List<BaseStats>();

        BaseStats data = null;

        do
        {
            // The chain ends once the next phase index is zero or below; when the starting name is
            // positive, the first entry is the boss's own row.
            if (unitName <= 0)
                break;

            data = GameData.GetTable<DataTable.Stats>().GetData(unitName);
            unitName = (eUnitName)data._MonsterState.Monster_Phase_Idx;
            list.Add(data);
        } while (data != null && data._MonsterState != null);

        return list;
    }
    
    public void Show()
    {
        isActive = true;
        gameObject.SetActive(true);
    }

    public void Clear()
    {
        _CanUse = true;
        isActive = false;
        gameObject.SetActive(false);
    }

    private void SetLevel(int level)
    {
        _lv.text = BLUtils.GetLevelString(level);
    }
    
    private void SetName(string name)
    {
        _name.text = name;
    }
    
    public void UpdateHp()
    {
        if (isActive == false || _unit == null)
            return;

        // Example: in the first band above, 800 HP gives (800 - 600) / 400 = 0.5; 600 HP or less
        // gives 0 and moves to the next phase.
        float value = (_unit._HPCurrent - _currentPhaseInfo._hpGap <= 0) ? 0 : ((_unit._HPCurrent - _currentPhaseInfo._hpGap) / _currentPhaseInfo._maxHp);
        _hpSlider.value = value;

        if (value <= 0)
        {
            _hpSlider.value = 0;
            _phaseCount++;
            SetPhase(_phaseCount);
        }
    }
}
