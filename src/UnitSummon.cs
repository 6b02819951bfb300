/*
 * Ties a summoned unit's life to its spawner. After Setup, each frame checks whether the unit or
 * spawner is dead, the lifetime has run out, or the unit has left battle, and then kills the unit.
 * Before Setup, Update does nothing.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Unit))]
public class UnitSummon : MonoBehaviour
{
    private Action _update = delegate { };

    public Unit _Owner { get; set; }
    public Unit _Spawner { get; set; }

    // 지속시간
    private float _Elapsed { get; set; }
    public float _Duration { get; set; }

    public void Init()
    {
    }

    /// <summary>
    /// 오너가 죽으면 없어짐.
    /// </summary>
    /// <param name="spawner"></param>
    public void Setup(Unit spawner)
    {
        _Owner = this.GetComponent<Unit>();
        _Owner._SummonComponent = this;
        _Spawner = spawner;
        _Elapsed = 0.0f;
        // A duration of 0 means no time limit; a lifetime must be set after Setup, since Setup
        // resets it.
        _Duration = 0.0f;
        _update = CheckDead;
    }

    public void Update()
    {
        _update();
    }

    public void CheckDead()
    {
        bool localDead = _Owner.IsDead();
        bool spawnerDead = (null != _Spawner) && _Spawner.IsDead();
        bool lifetimeOver = UpdateLifeTime();

        if (localDead || spawnerDead || lifetimeOver || false == _Owner._JoinBattleFlag)
            KillOneself();
    }

    bool UpdateLifeTime()
    {
        if (_Duration <= 0.0f)
            return false;
        _Elapsed += Time.deltaTime;
        if (_Elapsed > _Duration)
            return true;
        return false;
    }

    public void KillOneself()
    {
        _Owner.ChangeState_DeadForce();
        if (null != _Spawner)
            _Spawner.MySummonUnitDead(_Owner);
        // Clearing the update stops CheckDead, so this frame's kill and spawner notice are not
        // repeated.
        _update = delegate { };
    }
}
