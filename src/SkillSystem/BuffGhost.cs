/*
 * Puts the owner in ghost mode for the buff's total time and stops it when the buff ends.
 */
namespace SkillSystem
{
    public class BuffGhost : Buff
    {
        public BuffGhost(bool isMoba) : base(isMoba) { }

        protected override void OnStartBuff()
        {
            float duration = _TotalTime;

            _Owner.StartGhost(duration);
        }

        protected override void OnEndBuff()
        {
            _Owner.StopGhost();
        }
    }
}
