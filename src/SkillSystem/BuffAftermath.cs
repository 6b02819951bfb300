/*
 * Sets the owner's current HP to 10 when started.
 */
namespace SkillSystem
{
    public class BuffAftermath : Buff
    {
        public BuffAftermath(bool isMoba) : base(isMoba) { }

        protected override void OnStartBuff()
        {
            _Owner.SetCurrentHP(10.0f);
        }
    }
}
