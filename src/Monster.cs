/*
 * Base for monster units. Damage wakes the AI, and client AI setup loads the AI row for the
 * current unit name. Setup assigns a role and precomputes jump positions. Stats come from the
 * monster stat setup by name, level, star and promotion, and dead and dash states are added to the
 * unit states.
 */
using UnityEngine;
using ExtensionMethods;
using DataTable;
public class Monster : Unit
{
    public override void OnDamage(eDamageType damageType, int damage, Unit attacker, bool applyDamage = true, bool checkDead = true, int originalDamage = 0, bool isHideText = false)
    {
        base.OnDamage(damageType, damage, attacker, applyDamage, checkDead, originalDamage, isHideText);
        // The AI is woken after the base damage handling, so any hit wakes a waiting monster.
        _AI.SetAwaken();
    }

    public override void SetupClientAI()
    {
        base.SetupClientAI();
        this.SetAIData();
    }

    protected void SetAIData()
    {
        // The lookup is keyed by _UnitName, so a unit whose name changes gets that name's AI data
        // when this runs again.
        _AI.SetAIData(GameData.GetTable<UnitAi>().GetData(_UnitName));
    }

    public override void Setup()
    {
        base.Setup();
        this.SetupRole();

        //자동점프위치를 계산해놓는다.
        this.SetupJumpInfoMob();
    }

    protected override void AddCommonStates()
    {
        base.AddCommonStates();
        this.AddState(new MonsterStateDead(this, eUnitStateType.dead));
        this.AddState(new UnitStateMove(this, eUnitStateType.dash));
    }

    private void SetupRole()
    {
        if (this.IsRoleSuicide() == true)
        {
            // A suicide-role monster starts in battle mode instead of waiting outside battle.
            this.SetAIStartMode(eAINonBattle.battleMode);
        }
    }

    protected override void DisplayDebugInfo_Network()
    {
    }

    protected override void DoSetupStat(int unitLevel, int attackLevel, int defLevel, int star, ePromotion promotion)
    {
        _stat.SetupStatMonster(_UnitName, unitLevel, star, promotion);
    }
}
