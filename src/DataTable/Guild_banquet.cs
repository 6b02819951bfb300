/*
 * Caches the guild banquet table in a list that Set loads once, and finds the row for a given
 * guild level. Reset clears the list so that Set's empty guard lets it reload.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Guild_banquet : IDataTable
    {
        private List<global::Model.Guild_banquet> _data = new List<global::Model.Guild_banquet>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Guild_banquet, global::Model.Guild_banquetList> loder = new ZeroFormatterLoader<global::Model.Guild_banquet, global::Model.Guild_banquetList>();

            _data = loder.Deserialize(eTableDataName.Guild_banquet.ToString());
        }

        public Guild_banquet() { }

        public List<Model.Guild_banquet> GetData()
        {
            // This is the list itself, not a copy.
            return _data;
        }

        public Model.Guild_banquet GetData(int level)
        {
            // Returns the first row whose Guild_Level equals level exactly; a level with no row
            // gives null, with no fallback to a lower level.
            return _data.Find(o => o.Guild_Level == level);
        }
    }
}
