/*
 * Reads named numeric guild rules. GetValue searches the list loaded by Set for the row whose
 * Value_Name equals the enum member's name, and converts that row's Value to float.
 */
using System;
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Guild_Rules : IDataTable
    {
        private List<global::Model.Guild_Rules> _data = new List<global::Model.Guild_Rules>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Guild_Rules, global::Model.Guild_RulesList> loder = new ZeroFormatterLoader<global::Model.Guild_Rules, global::Model.Guild_RulesList>();

            _data = loder.Deserialize(eTableDataName.Guild_Rules.ToString());
        }

        public Guild_Rules() { }

        public float GetValue(eGuildRulesType dataKey)
        {
            // The match uses the enum member's name text and a case-sensitive Equals, so renaming
            // a member breaks the lookup unless Value_Name changes with it. With no matching row,
            // Find returns null and reading Value throws.
            return Convert.ToSingle(_data.Find(o => o.Value_Name.Equals(dataKey.ToString())).Value);
        }
    }
}
