/*
 * Contract for objects that are notified of battle-mode events, each passed as an eBattleEvent
 * value.
 */
using UnityEngine;
public interface IBattleEventReceiver
{
    void BattleModeEvent(eBattleEvent msg);
}
