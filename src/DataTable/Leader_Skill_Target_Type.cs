/*
 * Loads leader skill target-type rows once and maps a target type index to the condition type and
 * value that Leader_Skill_Table compares against a hero. Lookups scan the list and take the first
 * row with that index.
 */
using System.Collections.Generic;

using Model;

namespace DataTable
{
    public class Leader_Skill_Target_Type : IDataTable
    {
        private List<Model.Leader_Skill_Target_Type> _data = new List<Model.Leader_Skill_Target_Type>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            var tableLoader = new ZeroFormatterLoader<Model.Leader_Skill_Target_Type, Model.Leader_Skill_Target_TypeList>();
            _data = tableLoader.Deserialize(eTableDataName.Leader_Skill_Target_Type.ToString());
        }

        public Model.Leader_Skill_Target_Type GetData(int targetTypeIdx)
        {
            // Returns null when no row has this index.
            return _data.Find(x => x.Target_Type_Idx == targetTypeIdx);
        }

        public int GetConditionType(int targetTypeIdx)
        {
            // Both getters dereference GetData's result, so an index missing from the table throws
            // NullReferenceException; callers must pass an index that exists.
            return GetData(targetTypeIdx).Condition_Type;
        }
        public int GetConditionValue(int targetTypeIdx)
        {
            return GetData(targetTypeIdx).Condition_Value;
        }

    }
}
