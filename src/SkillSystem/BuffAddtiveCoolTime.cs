namespace SkillSystem
{
    public class BuffAddtiveCoolTime : Buff
    {
        // 계산 타입, 계산 값
        public BuffAddtiveCoolTime(bool isMoba) : base(isMoba) { }

        /// <summary>
        /// Applies the table math type and value to active skill cooldowns; they are cleared when
        /// the buff ends.
        /// </summary>
        protected override void OnStartBuff()
        {
            // 1. 액티브 스킬 리스트
            // 2. 이 두개의 정보를 연산하여 실제 쿨다운 타임에 적용
            // 3. 기본 쿨타임에 종료시 원상복구.
            eMathType mathType = _EffectiveData.CalculatingTypeIdx;
            float totalValue = _Effective._TotalValue;

            _Owner._SkillManager.SetupActiveSkillAddtiveCoolTimeByBuff(mathType, totalValue);
        }

        protected override void OnEndBuff()
        {
            _Owner._SkillManager.ClearActiveSkillAddtiveCoolTimeByBuff();
        }
    }
}
