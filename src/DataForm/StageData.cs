/*
 * SkillEffective stores one skill effect's type and value kind, plus two pairs of base and
 * level-up values: one pair for normal play and one for moba. Its value setters are public but the
 * getters are private, so callers read the numbers only through GetBaseValue and GetBaseUpValue,
 * choosing the pair with isMoba. SkillUpCost keeps gold costs for active and passive skill
 * level-ups, filled from a cost table row by SetNeedGold.
 */
using System;
using StaticFunction;

namespace DataForm
{
    public class SkillEffective : ICloneable
    {
        eSkillEffectiveType _skillType;
        float _baseValue;
        float _baseUpValue;
        eMathType _skillValueType;
        float _mobaBaseValue;
        float _mobaBaseUpValue;

        public eSkillEffectiveType A_Skill_Type_Idx
        {
            get { return _skillType; }
            set { _skillType = value; }
        }

        public float A_Skill_Val
        {
            private get { return _baseValue; }
            set { _baseValue = value; }
        }
        public float A_Skill_LevelUp_Base
        {
            private get { return _baseUpValue; }
            set { _baseUpValue = value; }
        }
        public eMathType A_Skill_Val_Type_Idx
        {
            get { return _skillValueType; }
            set { _skillValueType = value; }
        }
        public float A_Skill_Val_Moba
        {
            private get { return _mobaBaseValue ;}
            set {_mobaBaseValue = value;}
        }
        public float A_Skill_LevelUp_Base_Moba
        {
            private get { return _mobaBaseUpValue; }
            set { _mobaBaseUpValue = value; }
        }

        /// <summary>
        /// True only for p_atk, m_atk and a_atk; every other effect type returns false.
        /// </summary>
        public static bool IsAttackType(eSkillEffectiveType type)
        {
            return type == eSkillEffectiveType.p_atk
                || type == eSkillEffectiveType.m_atk
                || type == eSkillEffectiveType.a_atk;
        }
        
        /// <summary>
        /// Builds the copy through the public setters. All six fields are enums or floats, so the
        /// clone shares nothing with the original.
        /// </summary>
        public object Clone()
        {
            return new SkillEffective
            {
                A_Skill_Type_Idx = _skillType,
                A_Skill_Val = _baseValue,
                A_Skill_LevelUp_Base = _baseUpValue,
                A_Skill_Val_Type_Idx = _skillValueType,
                A_Skill_Val_Moba = _mobaBaseValue,
                A_Skill_LevelUp_Base_Moba = _mobaBaseUpValue,
            };
        }
        /// <summary>
        /// Defaults to the normal value; passing true returns the value set through
        /// A_Skill_Val_Moba instead.
        /// </summary>
        public float GetBaseValue(bool isMoba = false)
        {
            return !isMoba ? _baseValue : _mobaBaseValue;
        }
        public float GetBaseUpValue(bool isMoba = false)
        {
            return !isMoba ? _baseUpValue : _mobaBaseUpValue;
        }
    }


    /// <summary>
    /// 스킬업 비용
    /// </summary>
    public class SkillUpCost
    {
        /// <summary>
        /// Each array has ten slots, but SetNeedGold writes only slots 0 to 3, so slots 4 to 9 stay
        /// zero unless set elsewhere.
        /// </summary>
        public int[] _NeedActveSkillGold = new int[10];
        public int[] _NeedPassiveSkillGold = new int[10];

        public int _Current_Skill_Level { get; set; }

        public void SetNeedGold(Model.Hero_SkillUp_Cost model)
        {
            // Slot 0 is forced to zero and slot N takes the column ending in _N; for example,
            // A_Skill_LevelUp_Gold_2 lands in index 2.
            _NeedActveSkillGold[0] = 0;
            _NeedActveSkillGold[1] = model.A_Skill_LevelUp_Gold_1;
            _NeedActveSkillGold[2] = model.A_Skill_LevelUp_Gold_2;
            _NeedActveSkillGold[3] = model.A_Skill_LevelUp_Gold_3;

            _NeedPassiveSkillGold[0] = 0;
            _NeedPassiveSkillGold[1] = model.P_Skill_LevelUp_Gold_1;
            _NeedPassiveSkillGold[2] = model.P_Skill_LevelUp_Gold_2;
            _NeedPassiveSkillGold[3] = model.P_Skill_LevelUp_Gold_3;
        }
    }
}
