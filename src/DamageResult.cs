/// <summary>
/// Holds one hit's damage figures plus a private copy of the attacker's stat array, indexed by the
/// eProperty ordinal. The copy constructor either carries all figures over or, with reset, zeroes
/// them and snapshots the attacker's current total stats. Arrays are always copied, so changing a
/// result leaves its source untouched.
/// </summary>
public class DamageResult
{
	public float[] _PropertyArray { get; private set; }
	public Actor _Attacker { get; private set; }
	public bool _Critical { get; set; }
	public int _DamageTotal { get; set; }
	public int _OriginalDamage { get; set; }
	public int _DamagePhysical { get; set; }
	public int _DamageMagic { get; set; }
	public int _AbsorbDamage { get; set; }
	public int _ReflectDamage { get; set; }

	public eSkillEffectiveType _SkillEffectiveType { get; set; }
	public eTargetRangeType _RangeType { get; set; }
	public eAtkType _AtkType { get; set; }
	public eSkillSlot _SkillSlot { get; set; }
	public bool _IsSkipReflectDamage { get; set; }

	public DamageResult( Actor attacker, eAtkType atkType, eSkillSlot skillSlot, float[] status ) {
		_IsSkipReflectDamage = false;
		_Attacker = attacker;
		_AtkType = atkType;
		_SkillSlot = skillSlot;
		_PropertyArray = new float[status.Length];
		status.CopyTo(_PropertyArray, 0);
	}

	public DamageResult( DamageResult original, bool reset = false ) {
		_IsSkipReflectDamage = original._IsSkipReflectDamage;
		_Attacker = original._Attacker;
		_AtkType = original._AtkType;
		_SkillSlot = original._SkillSlot;
		_SkillEffectiveType = original._SkillEffectiveType;
		_RangeType = original._RangeType;

		float[] pArray = null;
		if (reset) {
			_Critical = false;
			_DamageTotal = 0;
			_DamagePhysical = 0;
			_DamageMagic = 0;
			_AbsorbDamage = 0;
			_ReflectDamage = 0;
			// A fresh snapshot; the original damage is not copied and stays 0.
			pArray = _Attacker.GetTotalStatValue();
		} else {
			_Critical = original._Critical;
			_DamageTotal = original._DamageTotal;
			_OriginalDamage = original._OriginalDamage;
			_DamagePhysical = original._DamagePhysical;
			_DamageMagic = original._DamageMagic;
			_AbsorbDamage = original._AbsorbDamage;
			_ReflectDamage = original._ReflectDamage;
			pArray = original._PropertyArray;
		}

		_PropertyArray = new float[pArray.Length];
		pArray.CopyTo(_PropertyArray, 0);
	}

	public float GetValue( eProperty pro ) {
		// Index is the enum ordinal, so the property must fall within the copied array.
		return _PropertyArray[(int)pro];
	}
	public void SetValue( eProperty pro, float value ) {
		_PropertyArray[(int)pro] = value;
	}
	public void AddValue( eProperty pro, float value ) {
		_PropertyArray[(int)pro] += value;
	}
}
