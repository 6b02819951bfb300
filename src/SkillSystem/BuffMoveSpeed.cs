/*
 * Only restores the owner's move time scale at end; the speed change itself comes from the base
 * stat modifiers.
 */
namespace SkillSystem
{
    public class BuffMoveSpeed : Buff
    {
        public BuffMoveSpeed(bool isMoba) : base(isMoba) { }

        protected override void OnEndBuff()
        {
            _Owner.RestoreMoveTimeScale();
        }
    }
}
