/*
 * On each tick, deals dot damage from the owner's max HP combined with the total value by the math
 * type and truncated to int; the damage is recomputed on every tick.
 */
using UnityEngine;

using StaticFunction;

namespace SkillSystem
{
    public class BuffDotDamage : Buff
    {
        public BuffDotDamage(): base(false) {  }

        protected override void UpdateTickEffective()
        {
            base.UpdateTickEffective();

            int percentDamage = (int)StatMath.CalcMathTypeValue(
                _EffectiveData.CalculatingTypeIdx,
                _Owner._HPMax, _Effective._TotalValue);

            _Owner.OnDamage(eDamageType.dot, 
                percentDamage, _Caster, true, true, 0);
        }
    }
}
