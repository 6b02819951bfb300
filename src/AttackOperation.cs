/*
 * Builds and carries one attack: the attacker, the team it hits, the active skill, its buff list
 * and a DamageResult seeded from the attacker's total stats. The first constructor finds the skill
 * for an attack type and slot. SetupTriggerSource then splits the attack into one operation per
 * skill effect, adds each attack-type effect's value to a copy's DamageResult, and hands the
 * results to DamageSource trigger sources. Copies share the attacker, the callback and the buff
 * list reference with the operation they came from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SkillSystem;
using StaticFunction;

[Serializable]
public class AttackOperation
{
    private List<Actor> _unions;
    private List<Buff> _buffList = new List<Buff>();
    public Actor.eHitboxType _hitBoxType = Actor.eHitboxType.none;
    /// <summary>
    /// Because it is static, one manager is shared by every AttackOperation. Each Init
    /// re-initializes it for the newest attacker and for whether the stage is PvP MOBA, and
    /// AddBuffs creates buffs with whatever state the last Init left.
    /// </summary>
    private static BuffManager _buffManager = new BuffManager();//전투모드 버프 모음
    // 공격 시 추가되는 스텟속성들 기본값 => 일반
    private List<eProperty> _baseAddPropertys = new List<eProperty>() { eProperty.Normal_P_Atk, eProperty.Normal_M_Atk };

    // 공격자와 공격한팀 정보
    public Actor _Attacker { get; private set; }

    // 공격받을팀
    public eTeamType _AttackApplyTeam { get; set; }

    // 공격에사용되는 레벨
    public int _AttackLevel { get; private set; }

    // 막타무시
    public bool _IgnoreLastAttack { get; set; }
    public Action<Unit> _Callback { get; private set; }
    public Vector3 _ColliedWolrdPosition { get; set; }
    public DamageResult _DamageResult { get; private set; }
    public ActiveSkill _Skill { get; private set; }//사용활 스킬 정보
    public DataForm.ActiveSkill _SkillData { get { return _Skill == null ? null : _Skill._Data; } }
    public List<Buff> _BuffList { get { return _buffList; } private set { _buffList = value; } }
    public bool _ProjectileAttackFlag { get; set; } //투사체인지 여부 (true: 투사체)

    /// <summary>
    /// Init runs before SetSkill because SetSkill overwrites the attack level that Init resets to
    /// 1. When no skill is found, the level stays 1.
    /// </summary>
    public AttackOperation(Actor attacker, eTeamType applyTeam, eAtkType atkType, eSkillSlot skillSlot, Action<Unit> callback = null)
    {
        Init(attacker, applyTeam, 1, callback);
        _DamageResult = new DamageResult(attacker, atkType, skillSlot, attacker.GetTotalStatValue());
        SetSkill(attacker as Unit, atkType, skillSlot);
    }

    /// <summary>
    /// The buff list is assigned by reference, so buffs added to either operation appear in both.
    /// The DamageResult is a new object built from the parent's, with the reset flag passed on.
    /// </summary>
    public AttackOperation(AttackOperation attackOP, bool resetDamageResult = false)
    {
        Init(attackOP._Attacker, attackOP._AttackApplyTeam, attackOP._AttackLevel, attackOP._Callback);
        _DamageResult = new DamageResult(attackOP._DamageResult, resetDamageResult);
        SetSkill(attackOP._Skill, attackOP._BuffList, attackOP._AttackLevel);
        _IgnoreLastAttack = attackOP._IgnoreLastAttack;
        _ProjectileAttackFlag = attackOP._ProjectileAttackFlag;
    }

    /// <summary>
    /// 공격객체 초기화
    /// </summary>
    /// <param name="attacker">스킬 실행자</param>
    /// <param name="applyTeam">스킬 적용대상</param>
    /// <param name="attackLv">스킬 레벨</param>
    /// <param name="callback">완료시 호출콜백</param>
    private void Init(Actor attacker, eTeamType applyTeam, int attackLv, Action<Unit> callback = null)
    {
        _Attacker = attacker;
        _AttackApplyTeam = applyTeam;
        _AttackLevel = 1;
        _IgnoreLastAttack = false;
        _Callback = callback;
        _ColliedWolrdPosition = Vector3.zero;
        _hitBoxType = Actor.eHitboxType.none;
        _ProjectileAttackFlag = false;
        _buffManager.Init(attacker as Unit, BattleManager.IsStageType_PvpMoba());
    }

    private void SetSkill(Unit attacker, eAtkType atkType, eSkillSlot skillSlot)
    {
        // An attacker that is not a Unit leaves the operation with no skill and an empty buff
        // list.
        if (attacker == null)
            return;
        var activeSkill = attacker.GetActiveSkill(atkType, skillSlot);
        if (activeSkill != null)
        {
            // The skill's buffs are created into this operation's own list, and then the skill's
            // attack level replaces the default level.
            attacker.CreateBuffs(activeSkill, _BuffList);
            SetSkill(activeSkill, _BuffList, activeSkill._Data._Skill_Atk_Level);
        }
    }

    private void SetSkill(ActiveSkill skill, List<Buff> buffList, int attackLv)
    {
        _Skill = skill;
        _BuffList = buffList;
        _AttackLevel = attackLv;
    }

    public void AddBuffs(List<DataForm.BuffInfo> buffInfolist)
    {
        List<Buff> list = _buffManager.CreateBuffs(buffInfolist, 0, (_Skill != null) && _Skill._IsMoba);
        AddBuffs(list);
    }

    private void AddBuffs(List<Buff> list)
    {
        // A null or empty result leaves the buff list untouched.
        if (list == null || list.Count == 0)
            return;
        _BuffList.AddRange(list);
    }

    public bool IsLastAttack()
    {
        // True when the attacker reports its own last attack, or when the flag forces it.
        return _Attacker.IsLastAttack() || _IgnoreLastAttack;
    }

    public void SetupTriggerSource(ref TriggerSource[] sources, bool resetDamageResult = false, bool projectile = false)
    {
        if (sources == null || sources.Length == 0)
            return;

        // The list is never empty. It holds this operation when the skill has no effects, and
        // otherwise one entry per effect.
        var opertationList = CreateAttackOperations(resetDamageResult);
        for (int i = 0; i < sources.Length; ++i)
        {
            DamageSource damageSource = sources[i] as DamageSource;
            if (null == damageSource)
                continue;

            // Sources beyond the operation count reuse the last operation, and CheckOperationCount
            // gives each of them a fresh copy. Example: with 2 operations and 4 sources, sources 0
            // and 1 get the operations themselves, and sources 2 and 3 each get a new copy of
            // operation 1.
            var index = Mathf.Clamp(i, 0, opertationList.Count - 1);
            var operation = opertationList[index];
            damageSource.SetupAttackOperation(CheckOperationCount(i, opertationList.Count, operation));
        }
    }

    /// <summary>
    /// 스킬 효과 종류별로 AttackOperation 개별 생성
    /// </summary>
    /// <param name="resetDamageResult"></param>
    private List<AttackOperation> CreateAttackOperations(bool resetDamageResult = false)
    {
        List<AttackOperation> list = new List<AttackOperation>();
        // 스킬효과가 없을경우
        if (_Skill._EffectiveList.Count == 0)
        {
            list.Add(this);
            return list;
        }

        // 스킬에 정상적으로 적용된 효과일경우
        foreach (ActiveEffective effective in _Skill._EffectiveList)
        {
            // Non-attack effects add this same instance, so the list can hold it several times.
            // Only attack-type effects get their own copy with their damage added.
            var attackOP = this;
            var skillType = effective._Data.A_Skill_Type_Idx;
            if (effective.IsAttackType(skillType))
            {
                attackOP = new AttackOperation(this, resetDamageResult);
                AddAttackValue(effective, skillType, attackOP);
            }

            list.Add(attackOP);
        }

        return list;
    }

    private AttackOperation CheckOperationCount(int count, int max, AttackOperation attackOP)
    {
        // These copies keep the parent's damage result without resetting it.
        return count < max ? attackOP : new AttackOperation(attackOP);
    }

    // 몬스터의 XMLSkill에서 사용됨.
    public void SetupAttackOperation()
    {
        foreach (var effective in _Skill._EffectiveList)
        {
            var skillType = effective._Data.A_Skill_Type_Idx;
            if (effective.IsAttackType(skillType))
            {//데미지결과 설정
                AddAttackValue(effective, skillType, this);
            }
        }
    }

    private void AddAttackValue(ActiveEffective effective, eSkillEffectiveType skillType, AttackOperation attackOP)
    {
        List<eProperty> addPropertys = null;
        // Normal and jump attacks also fold the values of Normal_P_Atk and Normal_M_Atk into the
        // added amount.
        if (_Skill._Data.IsNormalOrJumpAttack())
            addPropertys = _baseAddPropertys;
        // MOBA skills are treated as a_atk whatever their effect type, so they add to both
        // physical and magic attack.
        if (_Skill._IsMoba)
            skillType = eSkillEffectiveType.a_atk;

        // a_atk passes both checks and adds to P_Atk and M_Atk.
        if (skillType == eSkillEffectiveType.p_atk || skillType == eSkillEffectiveType.a_atk)
            AddAttackValueToDamageInfo(effective, attackOP, eProperty.P_Atk, addPropertys);
        if (skillType == eSkillEffectiveType.m_atk || skillType == eSkillEffectiveType.a_atk)
            AddAttackValueToDamageInfo(effective, attackOP, eProperty.M_Atk, addPropertys);
    }

    private void AddAttackValueToDamageInfo(ActiveEffective effective, AttackOperation attackOP, eProperty property, List<eProperty> addPropertys = null)
    {
        // The type and range are written onto the target operation's result. The range comes from
        // this operation's skill data, which its copies share.
        attackOP._DamageResult._SkillEffectiveType = effective._Data.A_Skill_Type_Idx;
        attackOP._DamageResult._RangeType = _SkillData._Target_Range_Type_Idx;

        // The base is the property's current value in attackOP's result. The effect's total plus
        // any extra properties forms the added amount, for example 50 + 10 + 5 = 65. StatMath
        // combines base and addition according to the effect's value type, and the outcome is
        // added back to the result.
        float lv1StatValue = attackOP._DamageResult.GetValue(property);
        float addValue = effective._TotalValue;
        if (addPropertys != null)
        {
            addPropertys.ForEach(obj =>
            {
                addValue += attackOP._DamageResult.GetValue(obj);
            });
        }

        float statValue = StatMath.CalcMathTypeValue(effective._Data.A_Skill_Val_Type_Idx, lv1StatValue, addValue);
        attackOP._DamageResult.AddValue(property, statValue);
    }

    public bool HasBuffToEnemy()
    {
        return HasBuff(eTarget.enemy);
    }

    public bool HasBuffToMe()
    {
        return HasBuff(eTarget.me);
    }

    private bool HasBuff(eTarget targetType)
    {
        // Find returns null when no buff targets that side, so this is true when at least one buff
        // in the list does.
        return !(null == _BuffList.Find((x) => { return x._Data._TargetIdx == targetType; }));
    }

    public void SetUnionList(List<Actor> unions)
    {
        // The list is kept by reference, so AddUnitToUnion also changes the caller's list.
        _unions = unions;
    }

    public void AddUnitToUnion(Actor actor)
    {
        // A null union list turns union tracking off: nothing is added, and IsUnionIn reports
        // false.
        if (_unions == null)
            return;

        if (IsUnionIn(actor))
            return;

        _unions.Add(actor);
    }

    public bool IsUnionIn(Actor actor)
    {
        if (_unions == null)
            return false;

        // Membership is matched by _EntityID, so separate objects with the same ID count as one
        // member.
        return _unions.Exists(x => x._EntityID == actor._EntityID);
    }
}
