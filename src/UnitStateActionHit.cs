/*
 * Hit-reaction state whose GetAniTimeScale, for monsters and elites only, is drawn by the base
 * class between the hit minimum and maximum balance values; others get 1.
 */
using UnityEngine;

/// <summary>
/// 피격 상태 - 애니메이션 속도를 변경하는 UnitStateAction
/// </summary>
public class UnitStateActionHit : UnitStateActionRandomTime 
{
    public UnitStateActionHit(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel) : base(owner, type, ani, loop, armorLevel)
    {
    }

    protected override float GetTimeScaleMin()
    {
        return GameData.GetBalanceTableValueByFloat(DataForm.Balance.TimeScale_Hit_Min);
    }

    protected override float GetTimeScaleMax()
    {
        return GameData.GetBalanceTableValueByFloat(DataForm.Balance.TimeScale_Hit_Max);
    }
}
