/*
 * Indexes the hero PVP arrive table by hero, using each row's Hero_Idx cast to eUnitName as the
 * dictionary key. GetData looks a hero up with TryGetValue. Set fills only an empty dictionary,
 * and Reset clears it before reloading.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class HeroPVPArrive : IDataTable
    {
        private Dictionary<eUnitName, global::Model.Hero_PVP_Arrive_Table> _data = new Dictionary<eUnitName, global::Model.Hero_PVP_Arrive_Table>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Hero_PVP_Arrive_Table, global::Model.Hero_PVP_Arrive_TableList> loder = new ZeroFormatterLoader<global::Model.Hero_PVP_Arrive_Table, global::Model.Hero_PVP_Arrive_TableList>();

            var item = loder.Deserialize(eTableDataName.Hero_PVP_Arrive_Table.ToString());

            item.ForEach(obj =>
            {
                // A repeated Hero_Idx makes Add throw during loading.
                _data.Add((eUnitName)obj.Hero_Idx, obj);
            });
        }

        public Hero_PVP_Arrive_Table GetData(eUnitName unitName)
        {
            Hero_PVP_Arrive_Table result;
            // A missing hero leaves result at its default, null, instead of throwing.
            _data.TryGetValue(unitName, out result);
            return result;
        }
    }
}
