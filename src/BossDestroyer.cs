/*
 * Boss variant that puts its animation state and phase back when disabled, adds extra max HP from
 * a daily table by unit level, and plays a phase-numbered stone effect after damage.
 */
using UnityEngine;
using ExtensionMethods;
using DataTable;

/// <summary>
/// 세계수 파괴자 몬스터로직.
/// </summary>
public class BossDestroyer : BossMonster
{
    private void OnDisable()
    {
        if (null != _AniControl)
        {
            // The animation control is returned to full opacity and a white tint so a reused
            // object does not keep a faded or tinted look.
            _AniControl.RestoreAnimationControl();
            _AniControl.ResetAnimation();
            _AniControl.SetAlphaAll(1f);
            _AniControl.SetColor(Color.white);
        }

        this.ResetPhase();
    }

    protected override void AddDestroyerMaxHp()
    {
        int addValue = GameData.GetTable<Daily_Destroyer_HP_Inc>().GetAddHp(_UnitLevel);
        _stat.AddStatValue(EnumStatSlot.base_slot, eProperty.MaxHp, addValue);
    }

    protected override void CheckEffect()
    {
        // The effect name comes from the current phase, so phase 2 gives dragon_stone_eff_2, and
        // it is attached at the body socket.
        var effTransform = EffectManager.PlayEffect(this, string.Format("dragon_stone_eff_{0}", _PhaseIdx), this.GetSocketTransBody());
    }
}
