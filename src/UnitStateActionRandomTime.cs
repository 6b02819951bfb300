using UnityEngine;

/// <summary>
/// 애니메이션 속도를 변경하는 UnitStateAction
/// </summary>
public class UnitStateActionRandomTime : UnitStateAction
{
    public UnitStateActionRandomTime(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel) : base(owner, type, ani, loop, armorLevel)
    {
    }

    /// <summary>
    /// 애니메이션 속도  반환
    /// </summary>
    /// <returns></returns>
    public override float GetAniTimeScale()
    {
        // Units that are neither monster nor elite keep the base scale of 1.
        if (CanUseRandomAniTime() == false)
        {
            return base.GetAniTimeScale();
        }

        // 몬스터의 경우, 피격/넉백/다운 상태시 속도 조절
        float timeMin = GetTimeScaleMin();
        float timeMax = GetTimeScaleMax();
        float timeScale = _Owner._Random.Next(timeMin, timeMax, 3);

        return timeScale;
    }

    /// <summary>
    /// Both bounds default to 1, so without overrides the range collapses to 1 to 1.
    /// </summary>
    protected virtual float GetTimeScaleMin()
    {
        return 1.0f;
    }

    protected virtual float GetTimeScaleMax()
    {
        return 1.0f;
    }
}
