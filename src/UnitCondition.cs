/*
 * Tracks which conditions a unit has as reference-counted entries keyed by condition, each storing
 * the forest ID of its latest addition. Single conditions are added and removed with counting. The
 * complex overloads split a bit mask into one condition per set bit and apply the single-condition
 * calls to each. Setup empties the table.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitCondition
{
    #region Variables
    private Dictionary<eUnitCondition, ConditionInfo> _conditionStack = new Dictionary<eUnitCondition, ConditionInfo>();
    #endregion

    #region Properties
    /// <summary>
    /// Returns the live dictionary, so callers that change it alter this unit's conditions
    /// directly.
    /// </summary>
    public Dictionary<eUnitCondition, ConditionInfo> _ConditionStack { get { return _conditionStack; } }
    #endregion

    #region Methods
    public void Setup()
    {
        _conditionStack.Clear();
    }
    /// <summary>
    /// Adding an existing condition raises its count and overwrites its forest ID with the newest
    /// one, while none is ignored. ConditionInfo is a class, so the indexer edits the stored entry
    /// in place.
    /// </summary>
    public void AddCondition(eUnitCondition condition, int forestID = 0)
    {
        if (condition == eUnitCondition.none)
            return;

        if (IsCondition(condition))
        {
            _conditionStack[condition]._refenceCount += 1;
            _conditionStack[condition]._forestID = forestID;
        }
        else
        {
            _conditionStack.Add(condition, new ConditionInfo(1, forestID));
        }
    }
    /// <summary>
    /// With checkRef left true, an entry survives until removals match additions: two adds then one
    /// remove leaves count 1. Passing false drops the entry at once, whatever its count.
    /// </summary>
    public void RemoveCondition(eUnitCondition condition, bool checkRef = true)
    {
        if (condition == eUnitCondition.none)
            return;

        if (_conditionStack.Count == 0)
            return;

        if (IsCondition(condition))
        {
            _conditionStack[condition]._refenceCount -= 1;
            if (checkRef == false || _conditionStack[condition]._refenceCount <= 0)
            {
                _conditionStack.Remove(condition);
            }
        }
    }
    public bool IsCondition(eUnitCondition condition)
    {
        return _conditionStack.ContainsKey(condition);
    }
    /// <summary>
    /// Absent conditions return false before the ID is compared, so the 0 that GetForestID gives
    /// for a missing entry never matches here.
    /// </summary>
    public bool IsCondition(eUnitCondition condition, int forestID)
    {
        if (false == IsCondition(condition))
            return false;

        return GetForestID(condition) == forestID;
    }
    public int GetForestID(eUnitCondition condition)
    {
        return (IsCondition(condition)) ? _conditionStack[condition]._forestID : 0;
    }
    /// <summary>
    /// Each part is added with forest ID 0 and, in the remove overload, removed with reference
    /// checking on.
    /// </summary>
    public void AddCondition(eCondtionComplex condition)
    {
        List<eUnitCondition> conditions = GetConditons(condition);
        foreach (var item in conditions)
        {
            AddCondition(item);
        }
    }
    public void RemoveCondition(eCondtionComplex condition)
    {
        List<eUnitCondition> conditions = GetConditons(condition);
        foreach (var item in conditions)
        {
            RemoveCondition(item);
        }
    }
    /// <summary>
    /// Reads the complex value as a 32-bit mask and yields one entry per set bit, each being the
    /// bit value cast to eUnitCondition. For example, 5 gives the values 1 and 4.
    /// </summary>
    private List<eUnitCondition> GetConditons(eCondtionComplex condition)
    {
        List<eUnitCondition> conditionList = new List<eUnitCondition>();
        for (int i = 0; i < 32; ++i)
        {
            int value = 1 << i;

            if (value != (value & (int)condition))
                continue;

            conditionList.Add((eUnitCondition)value);
        }
        return conditionList;
    }

    /// <summary>
    /// Sums the keys, which equals their bitwise OR when every key is a distinct single bit. With
    /// keys 1 and 4 the total is 5, so asking for 5 is true, while 6 is false because 5 &amp; 6 is
    /// 4.
    /// </summary>
    public bool IsCondition(eCondtionComplex condition)
    {
        int totalCondition = 0;
        foreach (var item in _conditionStack)
        {
            totalCondition += (int)item.Key;
        }

        return ((totalCondition & (int)condition) == (int)condition);
    }
    #endregion Methods

    #region Inner Class
    public class ConditionInfo
    {
        #region Variables
        public int _refenceCount;
        public int _forestID;
        #endregion Variables

        public ConditionInfo(int refenceCount, int forestID)
        {
            _refenceCount = refenceCount;
            _forestID = forestID;
        }
    }
    #endregion Inner Class
}
