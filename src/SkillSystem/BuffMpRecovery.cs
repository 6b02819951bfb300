/*
 * Restores MP by the computed amount plus a passive bonus for the mp_recovery action type, unless
 * applyPassive is false.
 */
using StaticFunction;

namespace SkillSystem
{
    public class BuffMpRecovery : BuffRecovery
    {
        public BuffMpRecovery(bool isMoba) : base(isMoba) { }

        protected override void Recovery(Unit target, 
            int calcValue, bool applyPassive = true, bool playSound = true)
        {
            int totalValue = calcValue +
                    (applyPassive == false ? 
                        0 : CalcPassiveValue(target, calcValue, eActionType.mp_recovery));

            target.RecoveryMP(totalValue, true);
        }
    }
}
