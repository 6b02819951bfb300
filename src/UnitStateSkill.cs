/*
 * Runs a skill attack. On entry it adds the immune condition named by the skill data and, for the
 * controllable player only, plays a black layer fade to alpha 0.7 over 0.25 seconds. On exit it
 * removes that condition, fades back to 0 over 0.5 seconds, and shows the skill-interception text
 * when IsShowCancelSkill holds. Skill inputs received during the state go to
 * CheckNextSkillStateInput, and each one returns true.
 */
using UnityEngine;
using SkillSystem;
//==================================================================================
// 스킬 공격 상태
//==================================================================================
public class UnitStateSkill : UnitStateAttack
{
	public UnitStateSkill(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
	{
		//Do Nothing
	}

	public override eAtkType GetAtkType()
	{
		return eAtkType.skill;
	}
	//상태 진입
	public override void Enter()
	{
		base.Enter();
		SetupInvincible();
		RunSkillFadeOut();
	}
	//상태 탈출
	public override void Exit()
	{
		base.Exit();
		RemoveInvincible();
		EndSkillFadeOut();
		if (IsShowCancelSkill())
		{
			_Owner.ShowTextSkillInterception(null);
		}
	}
	void RunSkillFadeOut()
	{
		SkillFadeOut(GetSkillFadeRunAlpha(), 0.25f);
	}
	float GetSkillFadeRunAlpha()
	{
		return 0.7f;
	}
	void EndSkillFadeOut()
	{
		SkillFadeOut(0f, 0.5f);
	}
	void SkillFadeOut(float alpha, float duration)
	{
		if (!_Owner.AmIControllablePlayer())
		{
			return;
		}
		SingletonScene<CameraDirecter>.Instance.PlayCameraEffectFade(eCameraEffType.layer_fade, alpha, duration, Color.black);
	}
	//상태에 따른 입력 (스킬공격 01)
	public override bool InputAttackSkill01()
	{
		CheckNextSkillStateInput(eSkillSlot.slot01);
		return true;
	}
	//상태에 따른 입력 (스킬공격 02)
	public override bool InputAttackSkill02()
	{
		CheckNextSkillStateInput(eSkillSlot.slot02);
		return true;
	}
	//상태에 따른 입력 (스킬공격 03)
	public override bool InputAttackSkill03()
	{
		CheckNextSkillStateInput(eSkillSlot.slot03);
		return true;
	}

	/// <summary>
	/// Stored so that Exit removes the same condition Enter added; after removal it is reset to
	/// none.
	/// </summary>
	private eCondtionComplex _ImmuneSkillCondition { get; set; }//스킬 무적 상태
	void SetupInvincible()
	{
		eSkillImmuneType immuneType = GetActiveSkillData()._Invincible_In_Use;
		_ImmuneSkillCondition = GetSkillImmuseCondition(immuneType);
		_Owner.AddCondition(_ImmuneSkillCondition);
	}
	void RemoveInvincible()
	{
		_Owner.RemoveCondition(_ImmuneSkillCondition);
		_ImmuneSkillCondition = eCondtionComplex.none;
	}

	eCondtionComplex GetSkillImmuseCondition(eSkillImmuneType type)
	{
		// An immune type that is missing from the table makes the dictionary indexer throw
		// KeyNotFoundException; the none type maps to the none condition.
		eCondtionComplex condtion = _tables[type];

		return condtion;
	}
	/// <summary>
	/// Static table shared by every skill state. It maps each skill immune type to the unit
	/// condition applied while the skill runs.
	/// </summary>
	private static System.Collections.Generic.Dictionary<eSkillImmuneType, eCondtionComplex> _tables = new System.Collections.Generic.Dictionary<eSkillImmuneType, eCondtionComplex>()
	{
		{ eSkillImmuneType.none, eCondtionComplex.none },
		{ eSkillImmuneType.Ghost, eCondtionComplex.SkillImmuneGhost },
		{ eSkillImmuneType.Attack, eCondtionComplex.SkillImmuneAttack },
		{ eSkillImmuneType.FixedOneDamage_P, eCondtionComplex.SkillFixedOneDamage_P },
		{ eSkillImmuneType.FixedOneDamage_M, eCondtionComplex.SkillFixedOneDamage_M },
		{ eSkillImmuneType.FixedOneDamage, eCondtionComplex.SkillFixedOneDamage },
		{ eSkillImmuneType.Debuff, eCondtionComplex.SkillImmuneDebuff },
		{ eSkillImmuneType.FixedOneDamageAndDebuff, eCondtionComplex.SkillImmuneFixedOneDamageAndDebuff },
	};
}
