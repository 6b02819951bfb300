/*
 * Turns the owner into its polymorph form at start and restores it at end, with the forced state
 * and condition handled by the base.
 */
namespace SkillSystem
{
    public class BuffPloyMorph : Buff
    {
        public BuffPloyMorph(eUnitStateType stateImmediatelyType,
            eUnitCondition conditionType, bool isMoba)
            : base(stateImmediatelyType, conditionType, isMoba){}

        protected override void OnStartBuff()
        {
            _Owner.SetupPolyMorph();
        }

        protected override void OnEndBuff()
        {
            _Owner.RestorePolyMorph();
        }
    }
}
