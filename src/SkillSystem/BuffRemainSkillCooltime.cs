/*
 * At start, asks the skill manager to adjust the remaining cooldown of one skill slot using the
 * buff's math type and total value.
 */
namespace SkillSystem
{
    public class BuffRemainSkillCooltime : Buff
    {
        public BuffRemainSkillCooltime(eSkillSlot skillSlot, bool isMoba) : base(isMoba) 
        {
            _SkillSlot = skillSlot;
        }
        eSkillSlot _SkillSlot { get; set; }

        protected override void OnStartBuff()
        {
            eMathType mathType = _EffectiveData.CalculatingTypeIdx;
            float totalValue = _Effective._TotalValue;

            _Owner._SkillManager.AddRemainSkillCooltimeByBuff(_SkillSlot, mathType, totalValue);
        }
    }
}
