/// <summary>
/// Watches a unit's HP and grants the passive's effects to that unit as self-buffs when HP falls
/// into the low range. CreateCrestLowHpBuff stores the owner, passive and level, then installs
/// CheckHpLow as the owner's HP-change callback, replacing any handler already assigned there. The
/// buffs fire once each time HP enters the range, and rising back above the threshold clears the
/// flag so the next drop fires them again.
/// </summary>
public class PassiveLowHp
{
    private int _level = 1;
    private bool _lowFlag = false;
    private DataForm.PassiveSkill _passiveSkill;
    private Unit _owner;

    public PassiveLowHp()
    {
    }

    public void CreateCrestLowHpBuff(Unit owner, DataForm.PassiveSkill passive, int level)
    {
        _owner = owner;
        _lowFlag = false;
        _passiveSkill = passive;
        owner._OnChangeCurrentHp = CheckHpLow;
        _level = level;
    }

    private void CheckHpLow(int currentHp, int maxHp)
    {
        if (IsHpLowInRange(currentHp, maxHp))
        {
            if (_lowFlag == false)
            {
                _lowFlag = true;
                _passiveSkill._EffectiveList.ForEach((obj) =>
                {
                    _owner.AddBuffMySelf(obj.P_Skill_Idx, _level);
                });
            }
        }
        else
        {
            _lowFlag = false;
        }
    }

    private bool IsHpLowInRange(int hp, int maxHp)
    {
        float percent = BLUtils.GetPercent(hp, maxHp);
        return percent <= _passiveSkill.ActivePersent;
    }
}
