/*
 * Forwards level changes to the owner unit, then sends the owner's current and max HP and MP to
 * whichever HUD callbacks are set. Levelup and SetActiveSkillLevel also reapply the skill
 * manager's always-on passive effects and crest cooldowns after the change. Init must set the
 * owner before any other call.
 */
using UnityEngine;

public class MobaLevelupControl : MonoBehaviour
{
    private Unit _Owner { get; set; }

    public void Init(Unit owner)
    {
        _Owner = owner;
    }

    public void SetupLevel(int unitLevel, int attackLevel, int defLevel, bool isFullHPMP)
    {
        _Owner.SetupLevel(unitLevel, attackLevel, defLevel, isFullHPMP);
        CallbackHpMpChange();
    }

    public void Levelup(int unitLevel, int attackLevel, int defLevel, bool isFullHPMP = false)
    {
        _Owner.OnLevelUp(unitLevel, attackLevel, defLevel, isFullHPMP);
        // Passives and cooldowns are reapplied after OnLevelUp so they are derived from the new
        // levels.
        _Owner._SkillManager.ApplyPassiveAlwaysSkillEffective();
        _Owner._SkillManager.ApplyPassiveCrestCoolTime();
        CallbackHpMpChange();
    }

    void CallbackHpMpChange()
    {
        if (_Owner._HUD_HpCallback != null)
            _Owner._HUD_HpCallback(_Owner, _Owner._HPCurrent, _Owner._HPMax);

        if (_Owner._HUD_MpCallback != null)
            _Owner._HUD_MpCallback(_Owner, _Owner._MPCurrent, _Owner._MPMax);
    }

    public void SetActiveSkillLevel(eAtkType atkType, eSkillSlot skillslot, int level, int levelScale)
    {
        int calcLevelScaleValue = CalcSkillLevelScaleValue(level, levelScale);

        _Owner._SkillManager.SetActiveSkillLevel(eAtkType.skill, skillslot, calcLevelScaleValue, true);
        _Owner._SkillManager.ApplyPassiveAlwaysSkillEffective();
        _Owner._SkillManager.ApplyPassiveCrestCoolTime();
    }

    int CalcSkillLevelScaleValue(int level, int levelScale)
    {
        // A zero or negative scale leaves the level as given; otherwise level 3 with scale 2 gives
        // 6.
        if (levelScale <= 0)
            return level;

        return level * levelScale;
    }


}
