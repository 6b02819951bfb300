/*
 * Collects per-unit battle numbers during a battle (damage taken, damage dealt, healing and boss
 * damage) and returns them grouped by team. BattleStatisticsManager is a lazily created global
 * instance that holds one Staticstics per entity ID. On the first event for a unit, each Add call
 * creates the entry, copying the unit's name, max HP and team at that moment, and then accumulates
 * into it. Entries stay until ClearData, so it must run between battles or the totals carry over.
 * Result screens read the team lists and totals afterwards.
 */
using Share.Standard.NGame.NLogic.NGroup;
using System.Collections.Generic;
using UnityEngine;

using TeamInfo = System.Collections.Generic.List<Staticstics>;

/// <summary>
/// Running totals for one unit; the Add methods only accumulate and nothing here resets them.
/// </summary>
public class Staticstics
{
    eUnitName _name;
    eTeamType _teamType;
    public E_Team.Enum _TeamColor { get; set; }

    int _maxHp;
    float _giveBossDameage;
    float _giveDameage;
    float _takeDameage;
    float _recoveryValue;

    public void AddTakeDameage(float value, bool isBoss)
    {
        this._takeDameage += value;
        // When the damaged unit is a boss, the same value is also added to the counter that
        // GetGiveBossDameage reads.
        if (isBoss)
        {
            _giveBossDameage += value;
        }
    }
    public void AddGiveDamge(float value)
    {
        this._giveDameage += value;
    }
    public void AddRecoveryValue(float value)
    {
        this._recoveryValue += value;
    }
    public float GetTakeDameage()
    {
        return _takeDameage;
    }
    public float GetGiveDameage()
    {
        return _giveDameage;
    }
    public float GetGiveBossDameage()
    {
        return _giveBossDameage;
    }
    public float GetRevcoveryValue()
    {
        return _recoveryValue;
    }

    public void SetUnitName(eUnitName name)
    {
        _name = name;
    }
    public eUnitName GetUnitName()
    {
        return _name;
    }

    public void SetTeamType(eTeamType type)
    {
        _teamType = type;
    }

    public eTeamType GetTeamType()
    {
        return _teamType;
    }
    public void SetMaxHP(int maxHP)
    {
        _maxHp = maxHP;
    }
    public int GetMaxHP()
    {
        return _maxHp;
    }
}

public class BattleStatisticsManager
{
    /// <summary>
    /// Created on the first access to _Instance.
    /// </summary>
    private static BattleStatisticsManager _instance = null;

    /// <summary>
    /// Keyed by unit _EntityID, so there is one entry per entity.
    /// </summary>
    Dictionary<int, Staticstics> _statisticsDic = new Dictionary<int, Staticstics>();

    public static BattleStatisticsManager _Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BattleStatisticsManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Builds a fresh entry with zero totals; it is not added to the dictionary here.
    /// </summary>
    public Staticstics CreateStaticstics(Unit unit)
    {
        Staticstics statistics = new Staticstics();
        statistics.SetUnitName(unit._UnitName);
        statistics.SetMaxHP(unit._HPMax);
        statistics.SetTeamType(unit._UnitTeamType);

        return statistics;
    }

    public void AddRecvDameage(Unit unit, float value)
    {
        if (_statisticsDic.ContainsKey(unit._EntityID))
        {
            _statisticsDic[unit._EntityID].AddTakeDameage(value, unit.AmIBoss());
        }
        else
        {
            Staticstics statistics = CreateStaticstics(unit);
            statistics.AddTakeDameage(value, unit.AmIBoss());
            _statisticsDic.Add(unit._EntityID, statistics);
        }
    }
    public void AddSendDameage(Unit unit, float value, bool isSelfDameage)
    {
        // Self-inflicted damage is not counted at all.
        if (isSelfDameage == true)
            return;

        // Damage done by a summon is credited to its spawner. The recursive call passes false so
        // the damage is not dropped, and it repeats if the spawner is itself summoned.
        if (unit.AmISummoned() == true)
        {
            AddSendDameage(unit._SummonComponent._Spawner, value, false);
            return;
        }

        if (_statisticsDic.ContainsKey(unit._EntityID))
        {
            _statisticsDic[unit._EntityID].AddGiveDamge(value);
        }
        else
        {
            Staticstics statistics = CreateStaticstics(unit);
            statistics.AddGiveDamge(value);
            _statisticsDic.Add(unit._EntityID, statistics);
        }
    }
    public void AddRecoveryValue(Unit unit, float value)
    {
        if (_statisticsDic.ContainsKey(unit._EntityID))
        {
            _statisticsDic[unit._EntityID].AddRecoveryValue(value);
        }
        else
        {
            Staticstics statistics = CreateStaticstics(unit);
            statistics.AddRecoveryValue(value);
            _statisticsDic.Add(unit._EntityID, statistics);
        }
    }
    public void ClearData()
    {
        _statisticsDic.Clear();
    }

    public void GetData()
    {   
    }

    public int TotalGiveDameage()
    {
        // Each entry is truncated to int before it is added, so 1.6 and 1.6 sum to 2, not 3.
        int dameage = 0;

        foreach (Staticstics value in _statisticsDic.Values)
        {
            dameage += (int)value.GetGiveDameage();
        }
        return dameage;
    }

    /// <summary>
    /// 블루팀 리스트
    /// </summary>
    /// <returns></returns>
    public TeamInfo GetBlueTeamStaticstics()
    {
        TeamInfo blueTeamInfo = new TeamInfo();

        foreach (Staticstics value in _statisticsDic.Values)
        {
            // Entries on the home team count as the blue team.
            if (value.GetTeamType() == eTeamType.home)
            {
                blueTeamInfo.Add(value);
            }
        }
        return blueTeamInfo;
    }
    /// <summary>
    /// 레드팀 리스트
    /// </summary>
    /// <returns></returns>
    public TeamInfo GetRedTeamStaticstics()
    {
        TeamInfo redTeamInfo = new TeamInfo();

        foreach (Staticstics value in _statisticsDic.Values)
        {
            // Every entry that is not on the home team is returned here.
            if (value.GetTeamType() != eTeamType.home)
            {
                redTeamInfo.Add(value);
            }
        }
        return redTeamInfo;
    }
    public int BlueTotalHP()
    {
        int totalHp = 0;

        foreach (Staticstics value in _statisticsDic.Values)
        {
            if (value.GetTeamType() == eTeamType.home)
            {
                // Sums each home unit's max HP as it was copied when the unit's entry was created.
                totalHp += value.GetMaxHP();
            }
        }
        return totalHp;
    }
    public int RedTotalHP()
    {
        int totalHp = 0;

        foreach (Staticstics value in _statisticsDic.Values)
        {
            // Only entries on the away team are summed.
            if (value.GetTeamType() == eTeamType.away)
            {
                totalHp += value.GetMaxHP();
            }
        }
        return totalHp;
    }
}
