/*
 * Holds the knight bosses that share one life, so each knight can find its partner and all of them
 * can be killed at once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 기사단장이 두명일때 처리하는 로직.
/// 부활패턴 사용중 다른대상이 공격 받으면 강제종료 함.
/// </summary>
public class BossKnightLifeControl
{
    private List<BossKnight> _units = new List<BossKnight>();

    public void AddUnit(BossKnight unit)
    {
        // Repeated registration is ignored, so a knight appears in the list at most once.
        if (_units.Contains(unit) == true)
        {
            return;
        }

        _units.Add(unit);
    }

    public BossKnight FindAnotherUnit(BossKnight unit)
    {
        // Returns the first knight other than the argument, or null when only the argument is
        // registered.
        return _units.Find(x => x != unit);
    }

    public void DeadAll()
    {
        foreach (BossKnight unit in _units)
        {
            unit._HPCurrent = 0;
            unit.ChangeStateDead();
        }

        // The list is emptied after the kills, so later lookups find no partner.
        this.Clear();
    }

    public void Clear()
    {
        _units.Clear();
    }
}
