/*
 * Deals the _lastDamage cached at start. Immediate types hit once at start as normal damage; dot
 * types hit on each tick as dot damage, and refreshes do not recompute the amount.
 */
namespace SkillSystem
{
    public class BuffDamage : Buff
    {
        public BuffDamage(bool isMoba): base(isMoba) { }

        protected override void OnStartBuff()
        {
            base.OnStartBuff();

            if (IsImmediatelyType())
            {
                _Owner.OnDamage(
                    eDamageType.normal, _lastDamage, _Caster, true, true, 0);
            }
        } 
        protected override void UpdateTickEffective()
        {
            base.UpdateTickEffective();
            
            if (IsDotType())
            {
                _Owner.OnDamage(
                    eDamageType.dot, _lastDamage, _Caster, true, true, 0);
            }
        }
    }
}
