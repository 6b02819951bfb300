/*
 * Deals fixed damage to the owner with its damage text hidden. This happens once at start for
 * immediate buffs, or on every tick for dot buffs.
 */
using UnityEngine;

namespace SkillSystem
{
	/// <summary>
	/// 고정 데미지.
	/// </summary>
	public class BuffTrueDamage : Buff
	{
		public BuffTrueDamage(bool isMoba) : base(isMoba) {}

		protected override void OnStartBuff() {
			base.OnStartBuff();

			if(IsImmediatelyType()) {
				_Owner.OnDamage(eDamageType.normal, CalcImmediatelyBaseTrueDamage(), _Caster, isHideText: true);
			}
		}

		protected override void UpdateTickEffective() {
			base.UpdateTickEffective();

			if(IsDotType()) {
				_Owner.OnDamage(eDamageType.dot, CalcDotBaseTrueDamage(), _Caster, isHideText: true);
			}
		}
	}
}
