/*
 * Loads the daily select table and returns all rows for a given Daily_Idx.
 */
using Model;
using System.Collections.Generic;

namespace DataTable
{
    public class Daily_Select_Table : IDataTable
    {
        private List<Model.Daily_Select_Table> _data = new List<Model.Daily_Select_Table>();

        public Daily_Select_Table() { }

        /// <summary>
        /// Reset Table Data.
        /// </summary>
        public void Reset()
        {
            _data.Clear();
            Set();
        }

        /// <summary>
        /// Set Table Data
        /// </summary>
        public void Set()
        {
            // There is no row-count guard, so each call reloads and replaces _data.
            var zeroReader = new ZeroFormatterLoader<Model.Daily_Select_Table, Model.Daily_Select_TableList>();
            _data = zeroReader.Deserialize(eTableDataName.Daily_Select_Table.ToString());
        }

        public List<Model.Daily_Select_Table> GetSelectList(int dailyIdx)
        {
            // Returns every matching row in table order, or an empty list when the daily index has
            // none.
            return _data.FindAll(o => o.Daily_Idx == dailyIdx);
        }
    }
}
