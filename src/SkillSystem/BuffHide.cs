/*
 * Hides the owner: stealth and body hiding at start, undone at end. The skill variant only
 * inherits this behaviour; the bush variant also adds and removes the Ghost condition around the
 * base steps.
 */
using UnityEngine;

namespace SkillSystem
{
    public class BuffHide : Buff
    {
        public BuffHide(bool isMoba) : base(isMoba) { }

        protected override void OnStartBuff()
        {
            _Owner.AddCondition(eUnitCondition.Stealth);
            _Owner.StartHideBody();
        }

        protected override void OnEndBuff()
        {
            _Owner.RemoveCondition(eUnitCondition.Stealth, true);
            _Owner.StopHideBody();
        }
    }

    // 평타의 은신 스킬 전용.
    public class BuffHideSkill : BuffHide
    {
        public BuffHideSkill(bool isMoba) : base(isMoba) {}
    }

    // 나무 은신 방식 컨디션으로 은신값 플레이어 적용할때 
    // => 유닛에서 서버의 값도 같이 처리하려는 부분이 복잡해짐.
    public class BuffHideBush : BuffHide
    {
        public BuffHideBush(bool isMoba) : base(isMoba) { }

        /// <summary>
        /// Base stealth first, then Ghost; the end removes them in the same order.
        /// </summary>
        protected override void OnStartBuff()
        {
            base.OnStartBuff();
            _Owner.AddCondition(eUnitCondition.Ghost);
        }

        protected override void OnEndBuff()
        {
            base.OnEndBuff();
            _Owner.RemoveCondition(eUnitCondition.Ghost, true);
        }
    }
}
