using DataForm;

/// <summary>
/// 화면 최하단에 타격받았을 때  넉다운 상태.
/// </summary>
public class UnitStateKnockDownScreen : UnitStateKnockDown
{
    /// <summary>
    /// Behaves exactly like knockdown; the separate type lets the bottom-of-screen case map to its
    /// own state.
    /// </summary>
    public UnitStateKnockDownScreen(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel) : base(owner, type, ani, loop, armorLevel)
    {
    }
}
