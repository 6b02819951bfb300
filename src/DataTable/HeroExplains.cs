/*
 * Loads hero profile rows and turns one row into seven localized strings. Each field of the row is
 * a key looked up in the String_Hero_Explains string table. Set loads only into an empty list, and
 * Reset clears the list first.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class HeroExplains : IDataTable
    {
        List<global::Model.Hero_Explains> _data = new List<global::Model.Hero_Explains>();
        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Hero_Explains, global::Model.Hero_ExplainsList> loder = new ZeroFormatterLoader<global::Model.Hero_Explains, global::Model.Hero_ExplainsList>();

            var item = loder.Deserialize(eTableDataName.Hero_Explains.ToString());

            _data = item;
        }

        public string[] GetData(int unitName)
        {
            // The slot order is fixed: 0 gender, 1 Old, 2 job, 3 main equip, 4 role, 5 liked
            // object, 6 hated object. The assignments below are not written in slot order, so
            // callers depend on this layout.
            string[] data = new string[7];
            // unitName is compared with Idx; with no matching row, result is null and the string
            // lookups below throw.
            var result = _data.Find(obj => obj.Idx == unitName);

            data[0] = DataString._BaseString.GetString(eStringTableName.String_Hero_Explains, result.Gender);
            data[2] = DataString._BaseString.GetString(eStringTableName.String_Hero_Explains, result.Job);
            data[3] = DataString._BaseString.GetString(eStringTableName.String_Hero_Explains, result.MainEquip);
            data[1] = DataString._BaseString.GetString(eStringTableName.String_Hero_Explains, result.Old);
            data[4] = DataString._BaseString.GetString(eStringTableName.String_Hero_Explains, result.Role);
            data[5] = DataString._BaseString.GetString(eStringTableName.String_Hero_Explains, result.LikeObject);
            data[6] = DataString._BaseString.GetString(eStringTableName.String_Hero_Explains, result.HateObject);

            return data;
        }
    }
}
