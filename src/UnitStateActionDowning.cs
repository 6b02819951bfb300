/*
 * Down state that feeds its base class animation speed bounds from the balance table's down
 * minimum and maximum entries.
 */
using UnityEngine;

/// <summary>
/// 다운 중인 상태
/// </summary>
public class UnitStateActionDowning : UnitStateInteraction
{
    public UnitStateActionDowning(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel) : base(owner, type, ani, loop, armorLevel)
    {
    }

    /// <summary>
    /// Read from the table on every call, not cached.
    /// </summary>
    protected override float GetTimeScaleMin()
    {
        return GameData.GetBalanceTableValueByFloat(DataForm.Balance.TimeScale_Down_Min);
    }

    protected override float GetTimeScaleMax()
    {
        return GameData.GetBalanceTableValueByFloat(DataForm.Balance.TimeScale_Down_Max);
    }
}
