using System.Collections.Generic;
using Model;

namespace DataTable
{
    /// <summary>
    /// Slate rows kept as a list, in the order they were deserialized.
    /// </summary>
    public class CrestSlate : IDataTable
    {
        private List<Slate_Table> _data = new List<Slate_Table>();

        public CrestSlate() { }

        /// <summary>
        /// Reset Table Data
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
            if (_data.Count > 0)
            {
                return;
            }

            var zeroReader = new ZeroFormatterLoader<Slate_Table, Slate_TableList>();
            _data = zeroReader.Deserialize(eTableDataName.Slate_Table.ToString());
        }

        /// <summary>
        /// Get Table Data
        /// </summary>
        /// <param name="index">Data index</param>
        /// <returns>Table Data</returns>
        public Slate_Table GetData(int index)
        {
            // A linear search that returns the first row with a matching Slate_Idx, or null if no
            // row matches.
            return _data.Find(o => o.Slate_Idx == index);
        }
    }
}
