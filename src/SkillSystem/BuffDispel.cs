/*
 * Removes the owner's debuffs when started, with no tick or end behaviour.
 */
namespace SkillSystem
{
    public class BuffDispel : Buff
    {
        public BuffDispel(bool isMoba): base(isMoba)
        {
            
        }

        protected override void OnStartBuff()
        {
            base.OnStartBuff();

            _Owner.RemoveDebuffs();
        }
    }
}
