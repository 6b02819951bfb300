/*
 * Specializes Unit for the player hero with its own random source, hero stat setup, MP
 * auto-recovery at battle start, level-up effects, and switching between AI auto-play and manual
 * input.
 */
using UnityEngine;
using DataForm;


public class UnitPlayer : Unit
{
    /// <summary>
    /// Each player unit owns a separate Random512, which the _Random override returns.
    /// </summary>
    private Random512 _random = new Random512();

    public override Random512 _Random
    {
        get
        {
            return _random;
        }
    }

    public UnitPlayer()
    {
    }

    public override void PlayHitSuccessEffect(string resName)
    {
        // The flag is cleared only when an effect actually plays, so an empty or "non" name leaves
        // it set for the next hit.
        if (_PlayHitSuccessFlag)
        {
            if (string.IsNullOrEmpty(resName) || resName.Equals("non"))
                return;

            _PlayHitSuccessFlag = false;
            this.PlayEffect(resName, 0, null);
        }
    }

    protected override void InitComponentForBattle()
    {
        base.InitComponentForBattle();
        // Only MP recovery is registered for battle; HP does not regenerate through this path.
        SetupAutoRecovery(false, true);
    }

    public override void OnLevelUp(int unitLevel, int attackLevel = 0, int defLevel = 0, bool isFullHPMP = true)
    {
        this.SetupLevel(unitLevel, attackLevel, defLevel, isFullHPMP);
        this.PlayLevelUpEffect();
    }

    protected override void DoSetupStat(int unitLevel, int attackLevel, int defLevel, int star, ePromotion promotion)
    {
        _stat.SetupStatHero(unitLevel, attackLevel, defLevel, star, promotion);
    }

    /// <summary>
    /// Each enabled stat gets an AutoRecovery tied to this unit, using the tick from the base stats
    /// table and a restore callback; the created objects are not kept here.
    /// </summary>
    public void SetupAutoRecovery(bool recoveryHP, bool recoveryMP)
    {
        if (recoveryHP)
        {
            float autoHPRecoveryTick = this.GetTableBaseStatsData().Auto_Recovery_Tick;
            new AutoRecovery(this, eProperty.Hp_Auto_Recovery, autoHPRecoveryTick, OnAutoRestoreHP);
        }

        if (recoveryMP)
        {
            float autoMPRecoveryTick = this.GetTableBaseStatsData().Auto_Recovery_Tick;
            new AutoRecovery(this, eProperty.Mp_Auto_Recovery, autoMPRecoveryTick, OnAutoRestoreMP);
        }
    }

    public void OnAutoRestoreHP()
    {
        if (IsDead() || IsMaxHP())
            return;

        // The total stat is truncated, so 12.7 restores 12 HP.
        int hpRecoveryValue = (int)_stat.GetTotalStatValue(eProperty.Hp_Auto_Recovery);
        RecoveryHP(hpRecoveryValue, false, true, true, false);
    }

    public void OnAutoRestoreMP()
    {
        if (IsDead() || IsMaxMP())
            return;

        int mpRecoveryValue = (int)_stat.GetTotalStatValue(eProperty.Mp_Auto_Recovery);
        RecoveryMP(mpRecoveryValue, false);
    }

    public override bool OnRecieveInteraction(Unit attacker, ActiveSkill skillData)
    {
        if (base.OnRecieveInteraction(attacker, skillData))
        {
            PlaySoundShot();
            return true;
        }

        return false;
    }

    public override float GetNextAttackTimeRate(eAtkType atkType, eSkillSlot slot)
    {
        ActiveSkill activeSkill = GetActiveSkillData(atkType, slot);
        return (activeSkill != null) ? activeSkill._AniNextTimeRate : 1.0f;
    }

    public override float GetAniCutTimeRate(eAtkType atkType, eSkillSlot slot)
    {
        ActiveSkill activeSkill = GetActiveSkillData(atkType, slot);
        return (activeSkill != null) ? activeSkill._CutTimeRate : 1.0f;
    }

    public override float GetCancelAttackTimeRate(eAtkType atkType, eSkillSlot slot)
    {
        // Ignores atkType and slot and reads the current active skill, returning 0 when there is
        // none, whereas the two methods above fall back to 1.
        return (GetActiveSkillData() != null) ? GetActiveSkillData()._Attack_Cancel_Restrict_TimeRate : 0.0f;
    }

    public bool HasHealSkill()
    {
        return (GetTableBaseStatsData().HealSkill_Idx == eHealSkill.Type_HaveHeal);
    }

    /// <summary>
    /// With checkButtonFlag true, AI starts only if the battle UI toggle is on; passing false
    /// forces auto-play.
    /// </summary>
    public override void AutoPlayOn(bool checkButtonFlag = true)
    {
        if (!AmIControllablePlayer()) return;

        if (checkButtonFlag)
        {
            if (!IsAutoPlay()) return;
        }

        // 캐릭터 컨트롤 설정
        SetAIStartMode(eAINonBattle.autoplay);
        RunAI(false);
    }

    public override void AutoPlayOff(bool checkButtonFlag = true)
    {
        // Mirrors AutoPlayOn: it acts only when the UI toggle is off, unless checkButtonFlag is
        // false.
        if (!AmIControllablePlayer()) return;

        if (checkButtonFlag)
        {
            if (IsAutoPlay()) return;
        }

        // 수동조작 설정
        InputManager.Instance.SetupResponder(GetInputHandler());
        SetAIStartMode(eAINonBattle.wait);
        StopAI();
    }

    private bool IsAutoPlay()
    {
        UIBattleInfo ui = BattleManager.GetUIBattleInfo();
        // A missing battle UI counts as auto-play off.
        return (ui != null) ? ui._isAutoPlay : false;
    }

    protected override void AddCommonStates()
    {
        base.AddCommonStates();

        AddState(new UnitStateWin(this, eUnitStateType.win));
    }
}
