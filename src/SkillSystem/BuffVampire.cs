/*
 * Drains the last damage amount from the owner and heals the caster by the same amount.
 */
using UnityEngine;

namespace SkillSystem
{
	/// <summary>
	/// 데미지 회복.
	/// </summary>
	public class BuffVampire : BuffHpRecovery
	{
		public BuffVampire(bool isMoba) : base(isMoba) {}

		// 버프 종류에 따라 다르다.
		protected override void Immediately() {
			if (IsImmediatelyType()) {
				Apply(eDamageType.normal, _lastDamage);
			}
		}

		protected override void Dot() {
			if (IsDotType()) {
				Apply(eDamageType.dot, _lastDamage);
			}
		}

		public override void Update(float dt) {
			// 시전자가 죽으면 버프 즉시 종료.
			if (_Caster != null && _Caster.IsDead())
			{
				EndBuff();
				_AutoRemove = true;
                _BuffTimer.Clear();
				return;
			}
			base.Update(dt);
		}

		void Apply(eDamageType type, int damage) {
			_Owner.OnDamage(type, damage, _Caster, isHideText: true);
			// The heal goes to the caster and not to the owner, using the same damage value.
			Recovery(_Caster, damage, true, true);
		}
	}
}
