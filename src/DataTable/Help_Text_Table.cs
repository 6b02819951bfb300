/*
 * Loads the help text table into a list once and exposes rows by their position along with the row
 * count. Callers can walk indexes 0 through GetDataCount() - 1. Reset clears the list so that Set
 * reloads it.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{

    // 도움말 텍스트 (Help Text)
    public class Help_Text_Table : IDataTable
    {
        private List<global::Model.Help_Text_Table> _data = new List<global::Model.Help_Text_Table>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Help_Text_Table, global::Model.Help_Text_TableList> loder = new ZeroFormatterLoader<global::Model.Help_Text_Table, global::Model.Help_Text_TableList>();

            _data = loder.Deserialize(eTableDataName.Help_Text_Table.ToString());
        }


        public Model.Help_Text_Table GetData(int index)
        {
            // The index is a position in the list, not a table key; an index outside 0 to Count -
            // 1 throws ArgumentOutOfRangeException.
            return _data[index];
        }

        public int GetDataCount()
        {
            return _data.Count;
        }

    }
}
