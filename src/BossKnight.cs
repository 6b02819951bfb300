using UnityEngine;
using ExtensionMethods;
using DataTable;

public class BossKnight : BossMonster
{
    public BossKnightLifeControl _GroupLife
    {
        get { return _UnitManager._GroupLife; }
    } 
    public bool _IsReviving { get; private set; }

    public override void Setup()
    {
        base.Setup();
        _GroupLife.AddUnit(this);
        _IsReviving = false;
    }


    /// <summary>
    /// Reaching zero HP does not kill a knight unless its partner is already dead or reviving;
    /// otherwise it starts its revive skill.
    /// </summary>
    public override void CheckDead(Unit attacker = null)
    {
        if (CheckDeadHP() == false)
        {
            return;
        }

        if (IsAnotherDead() == true)
        {
            _GroupLife.DeadAll();
        }
        else
        {
            ChangeStateRevive();
        }
    }

    private bool IsAnotherDead()
    {
        BossKnight another  = _GroupLife.FindAnotherUnit(this);
        // A missing partner counts as dead, so a lone knight dies normally.
        return null == another || another._IsReviving || another.IsDead();
    }

    private void ChangeStateRevive()
    {
        // 현재체력을 0이하로만 못내리게만 체크하고 다른 효과는 줍니다.
        _HPCurrent      = 1;

        // _IsReviving : 이미 state변경을 한 상황에서는 다시 변경시키지 않도록 체크
        // attack_skill02 : 죽기직전 부활 스킬 진행
        if (_IsReviving == false || (this.GetCurrentState() is MonsterStateRevive) == false)
        {
            _IsReviving = true;
            this.ChangeState(eUnitStateType.attack_skill02, true, false);
            // Locks the state manager so nothing interrupts the revive skill until OnRevive
            // unlocks it.
            _StateManager._Lock = true;
        }
    }
    /// <summary>
    /// CSUnitMonsterBossKnight 로부터 호출된다.
    /// </summary>
    public void ChangeStateDead()
    {
        this.ChangeState(eUnitStateType.dead, true, false);
    }

    public override void OnRevive(int hp = 0, bool resetAI = true, bool addUnit = true, bool showTextHp = false)
    {
        _StateManager._Lock = false;
        // Passes false for resetAI and addUnit whatever the caller asked.
        base.OnRevive(hp, false, false, showTextHp);

        // Must run before ResetBattleNextPhase, which rebuilds skills and AI from _UnitName.
        this.ResetPhase();          // UnitName을 부활시키는 데 이 값을 기준으로 해서 페이즈 정보들이 흘러간다.
        this.ResetBattleNextPhase();
        this.ResetHpMpGague();

        _IsReviving     = false;
    }
}
