/*
 * Splits a set of units into a left group and a right group around an x coordinate, adds up an
 * aggro score for each group, and picks an attack target from those groups. Setup must run before
 * GetTargetUnit, because both groups start empty and GetAttackDir compares the stored totals. Each
 * Setup call rebuilds both groups from scratch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using StaticFunction;
using Model;

public class AggroManager
{
    /// <summary>
    /// Holds one side's summed aggro score and the units that were counted into it.
    /// </summary>
    public class Aggro
    {
        public eUnitDir _dir;

        public float _totalAggro;
        public List<Unit> _targets = new List<Unit>();

        public Aggro(eUnitDir dir)
        {
            _dir = dir;
        }

        public void Clear()
        {
            _totalAggro = 0;
            _targets.Clear();
        }
    }

    private Aggro _left = new Aggro(eUnitDir.left);
    private Aggro _right = new Aggro(eUnitDir.right);

    public void Setup(List<Unit> units, float center)
    {
        _left.Clear();
        _right.Clear();
        
        units.ForEach(obj =>
        {
            // A unit whose body socket x equals center exactly goes into the right group.
            if (obj.GetSocketTransBody().position.x < center)
            {
                _left._totalAggro += CalculateAggro(obj);
                _left._targets.Add(obj);
            }
            else
            {
                _right._totalAggro += CalculateAggro(obj);
                _right._targets.Add(obj);
            }
        });
    }


    float CalculateAggro(Unit target)
    {
        // A unit's score is its war point plus the table's base aggro, so 120 and 30 give 150.
        return target._stat.CalcWarPoint() + target.GetTableBaseStatsData().Aggro;
    }

    /// <summary>
    /// Searches the favoured side first, then right, then left. The result is null only when both
    /// lists give no unit.
    /// </summary>
    public Unit GetTargetUnit(Unit Owner)
    {
        Unit target = null;
        if (GetAttackDir(Owner._UnitRole) == eUnitDir.left)
            target = GameUtils.SearchTargetNear(Owner, _left._targets);

        if (null == target)
            target = GameUtils.SearchTargetNear(Owner, _right._targets);

        if (null == target)
            target = GameUtils.SearchTargetNear(Owner, _left._targets);

        return target;
    }
    
    private eUnitDir GetAttackDir(eUnitRole role)
    {
        Attack_Target_Ai data = GameData.GetTable<DataTable.AttackTargetAi>().GetData(role);
        eUnitDir dir = eUnitDir.right;
        // When the role's direction index is 2, the side with the smaller total is chosen;
        // otherwise the larger one is. Ties pick right in both branches, so totals of 50 and 50
        // give right.
        if (data.Attack_Direction_Idx == 2)
        {
            if (_left._totalAggro < _right._totalAggro)
            {
                dir = eUnitDir.left;
            }
            else
            {
                dir = eUnitDir.right;
            }
        }
        else
        {
            if (_left._totalAggro > _right._totalAggro)
            {
                dir = eUnitDir.left;
            }
            else
            {
                dir = eUnitDir.right;
            }
        }

        return dir;
    }
}
