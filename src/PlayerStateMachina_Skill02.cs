/*
 * Caps turrets when this summon skill starts. The monster type comes from the active skill's
 * SummonInfo row. If the owner already has the balance-table maximum of that type, the earliest
 * one in the owner's summon list is killed.
 */
using System;

/// <summary>
/// 함선 마키나 스킬 02 상태.
/// </summary>
public class PlayerStateMachina_Skill02 : UnitStateSkill
{
    public PlayerStateMachina_Skill02(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
    {
    }

    public override void Enter()
    {
        base.Enter();

        DataForm.SummonInfo summonInfo = GameData.GetTable<DataTable.SummonInfo>().GetData(GetActiveSkillData()._SummonIdx);
        eUnitName monsterIdx = (eUnitName)summonInfo.Summon_Monster_Idx;

        if (IsCannonCountOver(monsterIdx))
            DestroyOldCannon();
    }

    bool IsCannonCountOver(eUnitName cannon)
    {
        // The float cap is rounded by Convert.ToInt32. With a cap of 3 and three turrets, this
        // returns true at the third match. With a cap of 0 or less, it returns true at the first
        // match.
        int maxCount = Convert.ToInt32(GameData.GetBalanceTableValueByFloat(DataForm.Balance.Summon_Machina_Turret_Max));
        int totalCount = 0;

        foreach (Unit summon in _Owner._mySummonUnits)
        {
            if (summon._UnitName != cannon)
                continue;
            ++totalCount;

            if (totalCount >= maxCount)
                return true;
        }
        return false;
    }

    void DestroyOldCannon() // 무조건 맨처음거 제거
    {
        // The first summon of the same unit type as the counted cannon is removed.
        eUnitName cannon = (eUnitName)GameData.GetTable<DataTable.SummonInfo>().GetData(GetActiveSkillData()._SummonIdx).Summon_Monster_Idx;
        foreach (Unit oldCannon in _Owner._mySummonUnits)
        {
            if (oldCannon._UnitName != cannon)
                continue;
            // KillOneself forces the turret dead and reports it to its spawner. Returning at once
            // means only one turret is removed per cast.
            oldCannon._SummonComponent.KillOneself();
            return;
        }
    }
}
