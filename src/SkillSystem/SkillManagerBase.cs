using DataForm;
using DataTable;
using PacketModel;
using QueryForm;
using System.Collections.Generic;
using UnityEngine;

namespace SkillSystem
{
    /// <summary>
    /// Holds skills keyed by index; a duplicate index in the data would clash in the dictionary.
    /// </summary>
    public abstract class SkillManagerBase
    {
        public SkillManagerBase(Unit owner)
        {
            Init(owner);
        }

        #region property

        protected Unit _Owner { get; set; }

        /// <summary>
        /// 내부 스킬이 저장된다.
        /// </summary>
        public Dictionary<int, Skill> _Skills { get; protected set; }
        #endregion

        #region virtual
        /// <summary> 영웅의 기본 스킬 셋업 </summary>
        public virtual void SetupInternalSkill(eUnitName name, eUnitStarGrade starGrade, bool checkOpen, bool isMoba = false) { }

        /// <summary> 영웅의 기본 스킬 이외의 스킬 셋업 </summary>
        public virtual void SetupExternalSkill(HeroInfoData heroInfoData) { }

        /// <summary> 유물에의한 패시브 스킬 적용 </summary>
        public virtual void AddPassiveCrest(List<int> crestIndexList, int passiveSkillLevel = 1) { }

        /// <summary> 도감 정보에 의해 패시브 스킬 적용 </summary>
        public virtual void AddPassiveHeroBook(List<int> bookIndexList) { }

        /// <summary> 무기 스킨에 의해 패시브 스킬 적용 </summary>
        public virtual void AddPassiveWeapon(eUnitName unitName, List<HeroWeaponSkinBuffList> weaponBuffList, int skillLevel) { }

        /// <summary>  길드버프에 의해 패시브 스킬 적용 </summary>
        public virtual void AddPassiveGuild(List<MemberGuildBuff> list) { }

        /// <summary>  리더스킬 적용 </summary>
        public virtual void AddPassiveLeader() { }


        #endregion

        #region public method
        public void Init(Unit owner)
        {
            _Owner = owner;
            _Skills = new Dictionary<int, Skill>();
        }

        protected bool IsOpen(ePromotion unitPromotion, ePromotion openPromotion)
        {
            return SkillManager.IsOpenSkill(unitPromotion, openPromotion);
        }

        public bool IsExistSkill(int id)
        {
            return _Skills.ContainsKey(id);
        }

        /// <summary>
        /// Throws if the id is missing; GetSkill is the null-returning lookup.
        /// </summary>
        public void SetLevel(int id, int level)
        {
            _Skills[id].SetupLevel(level);
        }

        public void SetLevelALL(int level)
        {
            foreach (var tempSkill in _Skills)
            {
                // A normal attack is lifted from level 0 to 1; every other skill keeps the
                // given level, whatever the dictionary order.
                int skillLevel = level == 0 && tempSkill.Value.GetAtkType() == eAtkType.normal ? 1 : level;
                tempSkill.Value.SetupLevel(skillLevel);
            }
        }

        public Skill GetSkill(int id)
        {
            return IsExistSkill(id) ? _Skills[id] : null;
        }

        /// <summary>
        /// Linear scan; if two skills share type and slot, the first one found wins.
        /// </summary>
        public Skill GetSkill(eAtkType atkType, eSkillSlot skillslot)
        {
            foreach (var kv in _Skills)
            {
                Skill skill = kv.Value;
                if (skill.GetAtkType() == atkType && skill.GetSlotNum() == skillslot)
                {
                    return skill;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns 0 when there is no skill, which IsValidNextSkill also treats as "none".
        /// </summary>
        public int GetSkillID(eAtkType atkType, eSkillSlot skillslot)
        {
            Skill skill = GetSkill(atkType, skillslot);
            return skill != null ? skill.GetIndex() : 0;
        }
        #endregion
    }
}
