using UnityEngine;

namespace SkillSystem
{
    /// <summary>
    /// Tracks a skill cooldown; extra time set through SetupAddtiveTime only takes effect at the
    /// next Start.
    /// </summary>
    public class SkillCoolTime
    {

        //!< 기본 쿨타임.
        float _totalTime;

        //!< 추가된 쿨타임.
        float _addtiveTime;

        //!< 현재 구동에 적용된 추가 쿨타임.
        float _addtiveApplyTime = 0;

        //!< 실제로 구동 되고 있는가?
        public bool _IsRuning { get; set; }

        //!< 경과된 시간.
        float _ElapsedTime { get; set; }

        //!< 총 쿨타임.
        float _TotalTime
        {
            // The base part is clamped at zero on set; the additive part captured at Start is
            // added on read.
            get { return _totalTime + _addtiveApplyTime; }
            set { _totalTime = Mathf.Max(0, value); }
        }

        public SkillCoolTime()
        {
        }

        public bool Update(float deltaTime)
        {
            if (_IsRuning == false)
                return false;

            _ElapsedTime += deltaTime;
            if (IsElapsedTime())
            {
                // Reset stops the timer, so Update returns false on the frame the cooldown ends.
                Reset();
            }

            return _IsRuning;
        }

        public void Setup(float totalTime)
        {
            _TotalTime = totalTime;
            Reset();
        }

        void DevSetCheatTime()
        {
        }

        public void Start()
        {
            // Captures the pending extra time so changes during a running cooldown do not alter
            // it.
            _addtiveApplyTime = _addtiveTime;
            Reset();
            _IsRuning = true;
        }

        public void Reset()
        {
            DevSetCheatTime();

            _ElapsedTime = 0;
            _IsRuning = false;
        }

        //!< 추가 쿨타임 등록.
        public void SetupAddtiveTime(float time)
        {
            _addtiveTime = time;
        }

        //!< 지정된 시간이 경과되었는지?
        public bool IsElapsedTime()
        {
            // A stopped timer always counts as elapsed.
            return _IsRuning == false || _ElapsedTime >= _TotalTime;
        }

        //!< 남은 쿨타임 반환.
        public float GetRemainCoolTime()
        {
            return _IsRuning == false ? 0 : Mathf.Max(0, _TotalTime - _ElapsedTime);
        }

        public void AddRemainCoolTime(float add)
        {
            // Positive add extends the remaining time; elapsed is floored at zero, so remaining
            // never exceeds the total.
            _ElapsedTime = Mathf.Max(0, _ElapsedTime - add);
        }

        //!< 총 쿨타임 기간 반환.
        public float GetTotalCoolTime()
        {
            return _TotalTime;
        }

        public void SetTotalCooltime(float time)
        {
            _TotalTime = time;
        }

        public void AddTotalCooltime(float time)
        {
            // Adds to the base only, so after a Start with extra 2 and base 10, adding 1 stores
            // base 11.
            _TotalTime = _totalTime + time;
        }
    }

}
