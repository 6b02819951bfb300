/*
 * Keeps the guild position bonus table as a list that Set loads once, and looks up rows by
 * Permission_Idx. Reset empties the list so that Set reloads it.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Guild_Position_Bonus : IDataTable
    {
        private List<global::Model.Guild_Position_Bonus> _data = new List<global::Model.Guild_Position_Bonus>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Guild_Position_Bonus, global::Model.Guild_Position_BonusList> loder = new ZeroFormatterLoader<global::Model.Guild_Position_Bonus, global::Model.Guild_Position_BonusList>();

            _data = loder.Deserialize(eTableDataName.Guild_Position_Bonus.ToString());
        }

        public Guild_Position_Bonus() { }

        public List<global::Model.Guild_Position_Bonus> GetData()
        {
            // This is the list itself, so caller changes affect later lookups.
            return _data;
        }

        public global::Model.Guild_Position_Bonus GetData(int idx)
        {
            // Returns the first row whose Permission_Idx equals idx, or null when there is none.
            return _data.Find(o => o.Permission_Idx == idx);
        }
    }
}
