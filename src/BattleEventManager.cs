/*
 * Keeps a list of battle event receivers and forwards each battle event to them in the order they
 * were added.
 */
using System;
using System.Collections.Generic;

public class BattleEventManager
{
    protected List<IBattleEventReceiver> _listners = new List<IBattleEventReceiver>();
    public BattleEventManager()
    {
    }

    public void Init()
    {
        _listners.Clear();
    }

    public void AddEventObserve(IBattleEventReceiver observee)
    {
        // Duplicates are not checked, so a receiver added twice gets each event twice, and one
        // Remove drops only one of its entries.
        _listners.Add(observee);
    }

    public void RemoveEventObserve(IBattleEventReceiver observee)
    {
        if (_listners.Contains(observee))
            _listners.Remove(observee);
    }

    public void BattleModeEvent(eBattleEvent msg)
    {
        // Receivers must not add or remove observers while an event is being sent, since changing
        // a List during enumeration throws.
        foreach (var item in _listners)
        {
            item.BattleModeEvent(msg);
        }
    }

    public void Exit()
    {
    }

    public void Clear()
    {
        _listners.Clear();
    }
}
