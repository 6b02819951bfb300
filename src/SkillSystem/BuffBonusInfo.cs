/*
 * Holds one numeric bonus tagged by buff ID, effect type and math type, which can grow over time.
 */
namespace SkillSystem
{
	public class BuffBonusInfo
	{
		public BuffBonusInfo(int buffID, ePassiveSkillEffType type, eMathType mathType, float bonus) {
			_ID = buffID;
			_Type = type;
			_MathType = mathType;
			_Bonus = bonus;
		}

		public int _ID { get; private set; }
		public ePassiveSkillEffType _Type { get; private set; }
		public eMathType _MathType { get; private set; }
		public float _Bonus { get; private set; }

		/// <summary>
		/// Bonuses accumulate: a bonus of 5 followed by AddBonus(3) holds 8.
		/// </summary>
		public void AddBonus(float add) {
			_Bonus += add;
        }
	}
}
