/*
 * Loads hero passive skill rows once and converts each into a DataForm.PassiveSkill, casting hero,
 * slot, open grade and run term to enums and copying the values. Each object then receives its
 * passive values and localized strings. SetupDictionary groups the objects by hero, keeping load
 * order. Lookups take a hero plus either a skill index or a slot, or scan every hero for a skill
 * index; Leader_Skill_Table uses that last form. An unknown hero or skill yields null.
 */
using System.Collections.Generic;

namespace DataTable
{
    public class PassiveSkill : IDataTable
    {
        private Dictionary<eUnitName, List<DataForm.PassiveSkill>> _data = new Dictionary<eUnitName, List<DataForm.PassiveSkill>>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }


        public void Set()
        {
            // An already filled table is not reloaded; Reset clears it first.
            if (_data.Count > 0)
                return;

            var tableLoader = new ZeroFormatterLoader<Model.Hero_P_Skill_Base, Model.Hero_P_Skill_BaseList>();
            // The loop below reads the rows from the loader's _Tables after this call.
            tableLoader.Deserialize(eTableDataName.Hero_P_Skill_Base.ToString());

            List<DataForm.PassiveSkill> tableDataList = new List<DataForm.PassiveSkill>();

         
            for ( int n = 0; n < tableLoader._Tables.Count; n++ )
            {
                Model.Hero_P_Skill_Base MuTable = tableLoader._Tables[n];

                DataForm.PassiveSkill data = new DataForm.PassiveSkill()
                {
                    Hero_PSkill_Idx = MuTable.Hero_PSkill_Idx,
                    Hero_Idx = ( eUnitName )MuTable.Hero_Idx,
                    Skill_Slot_Num = ( eSkillSlot )MuTable.Skill_Slot_Num,
                    P_Skill_OpenGrade_Idx = ( ePromotion )MuTable.P_Skill_OpenGrade_Idx,
                    Icon_Resource = MuTable.P_Icon_Resource,
                    _RunTerm = ( DataForm.ePassiveSkillRunTerm )MuTable.P_Skill_Active_Type_Idx,
                    ActivePersent = MuTable.P_Skill_Active_Per,
                    P_Skill_Val_1 = MuTable.P_Skill_Val_1,
                    P_Skill_LevelUp_Base_1 = MuTable.P_Skill_LevelUp_Base_1,
                    Power_Value = MuTable.Power_Value
                };

                // This runs after the initializer has set the base fields and before the entry
                // joins the list.
                data.SetPassiveValue(MuTable);
                data.SetLocalizeString();
                tableDataList.Add(data);
            }

            // Grouping happens only after every row has been converted, so a failure during
            // conversion leaves _data empty.
            SetupDictionary(tableDataList);
        }

        private void SetupDictionary(List<DataForm.PassiveSkill> dataList)
        {
            // dictionary refers to the same object as _data, so the adds below fill the field
            // directly.
            var dictionary = _data;
            for (int i = 0; i < dataList.Count; i++)
            {
                var data = dataList[i];
                var unit = data.Hero_Idx;

                // A hero's first skill creates its list; later skills are appended, keeping table
                // order.
                if(_data.ContainsKey(unit) == false)
                {
                    List<DataForm.PassiveSkill> addList = new List<DataForm.PassiveSkill>();
                    addList.Add(data);
                    dictionary.Add(unit, addList);
                }
                else
                {
                    dictionary[unit].Add(data);
                }
            }
        }

        public DataForm.PassiveSkill GetData(eUnitName unitName, int skillIdx)
        {
            if (_data.ContainsKey(unitName) == false)
                return null;

            // Returns the first skill in this hero's list with the given index.
            return _data[unitName].Find(obj => obj.Hero_PSkill_Idx == skillIdx);
        }

        public DataForm.PassiveSkill GetData(eUnitName unitName, eSkillSlot skillSlot)
        {
            if (_data.ContainsKey(unitName) == false)
                return null;

            // If a hero has several skills in one slot, the earliest loaded one is returned.
            return _data[unitName].Find(obj => obj.Skill_Slot_Num == skillSlot);
        }

        public List<DataForm.PassiveSkill> GetDataList(eUnitName unitName)
        {
            if (_data.ContainsKey(unitName) == false)
                return null;

            // Returns the stored list itself, or null for an unknown hero rather than an empty
            // list.
            return _data[unitName];
        }

        public DataForm.PassiveSkill GetData(int skillIdx)
        {
            // Scans every hero's list until one contains the index. If the same Hero_PSkill_Idx
            // appeared under two heroes, the result depends on which list the dictionary
            // enumerates first.
            foreach (var pskillList in _data)
            {
                var skillData = pskillList.Value.Find(obj => obj.Hero_PSkill_Idx == skillIdx);
                if (skillData != null)
                    return skillData;
            }
            return null;
        }
    }

}
