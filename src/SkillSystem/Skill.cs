/*
 * Base state shared by active and passive skills: owner, level, class, open flag, and an MP cost
 * that cannot go negative.
 */
using DataForm;
using UnityEngine;

namespace SkillSystem
{
    public abstract class Skill
    {
        float _needMP = 0;
		
        public Unit _Owner { get; private set; }
        public int _Level { get; protected set; }
        public eSkilClass _Class { get; protected set; }

        // 스킬 오픈 여부
        public bool _IsOpen { get; set; }

        /// <summary>
        /// The setter floors the value at zero, so a change of -30 on a cost of 20 leaves 0.
        /// </summary>
        public float _MpCost
        {
            get
            {
                return _needMP;
            }
            set
            {
            	_needMP = Mathf.Max(0, value);
            }
        }

        protected Skill()
        {
        }
        
        public bool IsSkillClass(eSkilClass skillClass)
        {
            return _Class == skillClass;
        }

        public bool IsActiveSkill()
        {
            return IsSkillClass(eSkilClass.active);
        }

        public bool IsPassiveSkill()
        {
            return IsSkillClass(eSkilClass.passive);
        }

        public abstract int GetIndex();
        public abstract ePromotion GetOpenPromotion();

        public virtual eAtkType GetAtkType()
        {
            return eAtkType.passive_skill;
        }

        public virtual eSkillSlot GetSlotNum()
        {
            return eSkillSlot.slot01;
        }

        public virtual void SetupLevel(int level)
        {
            _Level = level;
        }

        public virtual bool IsAttackType()
        {
            return false;
        }

        /// <summary>
        /// Subclasses call this while being constructed. It resets the MP cost to 0, so any real
        /// cost must be set afterwards.
        /// </summary>
        protected void Init(Unit owner, int level, eSkilClass skillClass, bool isOpen)
        {
            _Owner = owner;
            _Level = level;
            _Class = skillClass;
            _IsOpen = isOpen;
            _MpCost = 0;
        }

    }
}
