using UnityEngine;
using StaticFunction;

namespace SkillSystem
{
	/// <summary>
	/// 부활.
	/// </summary>
	public class BuffRevivalTarget : Buff
	{
		/// <summary>
		/// Cleared so that the buff can still take effect on an owner that is dead.
		/// </summary>
		public BuffRevivalTarget(bool isMoba) : base(isMoba) {
			_ApplyAliveOnly = false;
		}

		// 시전될 때.
		protected override void OnStartBuff() {
			SetRevival();
		}

		void SetRevival() {
			// The revive amount comes from the row's calculation type applied to the owner's max
			// HP and the total value, truncated to an int.
			int ReviveValue = (int)StatMath.CalcMathTypeValue(_Effective._Data.CalculatingTypeIdx, _Owner._HPMax, _Effective._TotalValue);
			_Owner.ReviveBySpell(ReviveValue, false);
		}
	}
}
