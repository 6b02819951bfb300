/*
 * Holds one effect row of a passive skill, with its value scaled to a skill level.
 */
namespace SkillSystem
{
    public class PassiveEffective
    {
        public DataForm.PassiveSkillEffective _Data { get; private set; }
        public float _TotalValue { get; set; }

        public PassiveEffective(DataForm.PassiveSkillEffective effectiveData, int level)
        {
            _TotalValue = 0;

            Setup(effectiveData, level);
        }

        public void Setup(DataForm.PassiveSkillEffective effectiveData, int level)
        {
            _Data = effectiveData;
            Setup(level);
        }

        /// <summary>
        /// Recomputes _TotalValue from the row's base value and its per-level growth; _Data must
        /// already be set, which is why the two-argument Setup assigns it first.
        /// </summary>
        public void Setup(int level)
        {
            _TotalValue = StaticFunction.StatMath.CalcValuePerLevel(_Data.P_Skill_Val,
                _Data.P_Skill_LevelUp_Base, level);
        }
    }
}
