/*
 * Its condition is applied by the base class, and the owner is forced into standing at start.
 */
namespace SkillSystem
{
    public class BuffBlockade : Buff
    {
        public BuffBlockade(eUnitCondition conditionType, bool isMoba) : base(conditionType, isMoba) {}
        protected override void OnStartBuff()
        {
            _Owner.ChangeState_Standing(false, false);
        }
    }
}
