// 흡수 타입의 버프.
// 최초 설정한 양과 관계없이 흡수된 양을 반환에에 보여줌.
namespace SkillSystem
{
    /// <summary>
    /// Absorption buff: each amount passed to AddAbsorbed is totalled and pushed as a flat stat
    /// modifier, and automatic removal is switched off at start.
    /// </summary>
    public class BuffAbsorption : Buff
    {
        // 흡수된 양을 반환하기위한 프로퍼티
        float _absorbed;

        public BuffAbsorption(bool isMoba)
            : base(isMoba)
        {

        }
        public bool _Pause { get; private set; }

        public override void SetPause(bool pause)
        {
            _Pause = pause;
        }

        protected override void OnStartBuff()
        {
            _absorbed = 0f;
            _AutoRemove = false;
        }

        /// <summary>
        /// Zero or any call while paused is rejected with false; otherwise the total grows and the
        /// modifier stays until EndBuff.
        /// </summary>
        public bool AddAbsorbed(float val)
        {
            if (val == 0f || _Pause)
                return false;

            _absorbed += val;
            AddProperty(val);

            return true;
        }

        public float GetAbsorbed()
        {
            return _absorbed;
        }
    }
}
