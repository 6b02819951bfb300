/*
 * Normal attack whose effect changes with a buff. When the owner has the matching buff from its
 * slot03 skill, "_gh" is appended to the base effect resource name.
 */
using System.Collections.Generic;

public class UnitStateNormalAttack_Erica : UnitStateNormalAttack
{
	public UnitStateNormalAttack_Erica(Unit owner, int comboIndex, int comboMax, eUnitStateType type, eSkillSlot skillSlot) : 
		base(owner, comboIndex, comboMax, type, skillSlot)
	{
		Init(comboIndex, comboMax);
	}
	
	protected override string GetEffResName()
	{
		string effResName = base.GetEffResName();
		int buffID = GetGodHalbertBuffID();
		if (_Owner._BuffManager.IsHaveBuff(buffID))
		{
			effResName += "_gh";
		}
		return effResName;
	}

	private int GetGodHalbertBuffID()
	{
		// Looks for a buff with the growbig action type and a weapon passive reference. If several
		// match, the last one wins; if none match, the ID stays 0.
		List<SkillSystem.Buff> buffList = _Owner.GetActiveSkill(eAtkType.skill, eSkillSlot.slot03)._BuffList;

		int buffID = 0;
		foreach (SkillSystem.Buff buff in buffList)
		{
			if (buff._Data._ActionType == eActionType.growbig && buff._EffectiveData.PassiveTypeRefIdx == ePassiveTypeRef.weapon)
			{
				buffID = buff._Data._Idx;
			}
		}

		return buffID;
	}
}
