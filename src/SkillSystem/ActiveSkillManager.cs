/*
 * Builds and indexes one unit's active skills. SetupInternalSkill clears all earlier state and
 * creates an ActiveSkill for each of the unit's table rows. Each skill is stored by index in the
 * base _Skills map and also in a list for its attack type. The lookups read those structures, and
 * UpdateCooltime advances every skill's cooldown against the owner's current mana. Returned lists
 * are the manager's own instances, so a caller holding one sees later changes.
 */
using System.Collections;
using System.Collections.Generic;
using DataTable;
using DataForm;

namespace SkillSystem
{
    public class ActiveSkillManager : SkillManagerBase
    {
        public ActiveSkillManager(Unit owner)
            : base(owner)
        {
        }

        Dictionary<eAtkType, List<ActiveSkill>> _activeSkillsDic = new Dictionary<eAtkType, List<ActiveSkill>>( new EnumComparer.AtkTypeComparer() );
        List<ActiveSkill> _activeSkillFinds = new List<ActiveSkill>();
        /// <summary>
        /// Shared empty list returned for attack types with no skills, so lookups never return
        /// null; anything added to it would appear in every later miss.
        /// </summary>
        List<ActiveSkill> _activeSkillListEmpty = new List<ActiveSkill>();

        public override void SetupInternalSkill(eUnitName name, eUnitStarGrade starGrade, bool checkOpen, bool isMoba = false)
        {
            _Skills.Clear();
            _activeSkillsDic.Clear();
            _activeSkillFinds.Clear();

            DataTable.ActiveSkill table = null;
            table = GameData.GetTable<DataTable.ActiveSkill>();
            List<DataForm.ActiveSkill> skills = table.GetDataList(name);
            if (skills == null)
            {
                return;
            }

            foreach (var data in skills)
            {
                // Every row is added as open, whatever checkOpen is.
                AddSkill(data, true, isMoba);
            }
        }

        void AddSkill(DataForm.ActiveSkill data, bool isOpen, bool isMoba = false)
        {
            // Duplicate skill indices are ignored, so the first row with a given index wins.
            if (IsExistSkill(data._ASkill_Idx))
            {
                return;
            }

            ActiveSkill skill = new ActiveSkill(_Owner, data, isOpen, 0, isMoba);
            _Skills.Add(data._ASkill_Idx, skill);

            // is automatically added to the atk type list.
            List<ActiveSkill> findList = null;

            eAtkType atkType = skill._Data._Atk_Type_Idx;
            if (_activeSkillsDic.ContainsKey(atkType))
            {
                findList = _activeSkillsDic[atkType];
            }
            else
            {
                findList = new List<ActiveSkill>();
                _activeSkillsDic.Add(atkType, findList);
            }

            findList.Add(skill);
        }

        public ActiveSkill GetActiveSkill(int id)
        {
            return base.GetSkill(id) as ActiveSkill;
        }

        public ActiveSkill GetActiveSkill(eAtkType atkType, eSkillSlot skillslot)
        {
            var list = GetActiveSkillList(atkType);
            // Returns null when no skill of that attack type uses the slot.
            return list.Find(x => x._Data._Skill_Slot_Num == skillslot);
        }

        public List<ActiveSkill> GetActiveSkillList(eAtkType atkType)
        {
            if (_activeSkillsDic.ContainsKey(atkType))
            {
                return _activeSkillsDic[atkType];
            }
            return _activeSkillListEmpty;
        }

        public List<ActiveSkill> GetActiveSkillList()
        {
            // One list is reused on every call, so each call overwrites the previous result.
            var list = _activeSkillFinds;
            list.Clear();

            // Collects attack types 0 to 5 in numeric order; skills whose type value is 6 or more
            // are left out.
            for (int i = 0; i < 6; ++i)
            {
                _activeSkillFinds.AddRange(GetActiveSkillList((eAtkType)i));
            }

            return list;
        }

        public void UpdateCooltime(float deltaTime)
        {
            foreach (KeyValuePair<int, Skill> kvPair in _Skills)
            {
                ActiveSkill info = kvPair.Value as ActiveSkill;
                // The cast relies on every entry in _Skills being an ActiveSkill, which holds for
                // skills added through AddSkill.
                info.UpdateCoolTime(deltaTime, _Owner._MPCurrent);
            }
        }

        class AtkTypeComparer : IEqualityComparer<eAtkType>
        {
            public AtkTypeComparer()
            {
            }

            public bool Equals(eAtkType x, eAtkType y)
            {
                return x == y;
            }

            public int GetHashCode(eAtkType obj)
            {
                return (int)obj;
            }
        }
    }
}
