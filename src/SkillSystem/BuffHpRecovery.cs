/*
 * Recovery buffs heal once at start for immediate types and on each tick for dot types, using the
 * true-damage calculators. Each subclass's Recovery adds a passive bonus to the amount before
 * applying it.
 */
using UnityEngine;
using StaticFunction;

namespace SkillSystem
{
    public abstract class BuffRecovery : Buff
    {
        public BuffRecovery(bool isMoba) : base(isMoba) { }

        protected override void OnStartBuff()
        {
            Immediately();
        }

        /// <summary>
        /// The immediate heal plays no sound; the tick heal in Dot plays one.
        /// </summary>
        protected virtual void Immediately()
        {
            if (IsImmediatelyType())
            {
                Recovery(_Owner,
                    CalcImmediatelyBaseTrueDamage(),
                    applyPassive: true,
                    playSound: false);
            }
        }

        protected virtual void Dot()
        {
            if (IsDotType())
            {
                Recovery(_Owner,
                    CalcDotBaseTrueDamage(), true, true);
            }
        }

        protected override void UpdateTickEffective()
        {
            base.UpdateTickEffective();
            Dot();
        }

        /// <summary>
        /// Base does nothing; subclasses decide what the amount restores.
        /// </summary>
        protected virtual void Recovery(Unit target,
            int calcValue, bool applyPassive = true, bool playSound = true)
        {
        }

        protected int CalcPassiveValue(Unit target, float baseValue,
            eActionType actionType)
        {
            float passiveValue = target.GetPassiveEffectiveValue(baseValue, actionType);

            float totalValue = target.GetPassiveEffectiveValue(baseValue, eActionType.all_recover_value);

            // If the two passive lookups return 20 and 10.4, the bonus is 30; on a base of 100 the
            // total heal is 130.
            return Mathf.RoundToInt(passiveValue + totalValue);
        }
    }

    public class BuffHpRecovery : BuffRecovery
    {
        public BuffHpRecovery(bool isMoba) : base(isMoba) { }

        protected override void Recovery(Unit target, 
            int calcValue, bool applyPassive = true, bool playSound = true)
        {
            // The bonus uses the hp_recovery action type and is skipped when applyPassive is
            // false.
            int totalValue = 
                    calcValue +
                    (applyPassive == false ? 
                    0 : CalcPassiveValue(target, calcValue, eActionType.hp_recovery));

            target.RecoveryHP(totalValue, true, playSound, true, false);
        }
    }
}
