using System.Collections.Generic;
using Model;
using System.Runtime.CompilerServices;
using DataForm;

namespace DataTable
{
    /// <summary>
    /// Connect-reward rows, reached by their position in the list and not by an index column.
    /// </summary>
    public class CumulConnect_Table : IDataTable
    {
        private bool _isNoti;
        private List<Model.CumulConnect_Table> _data = new List<Model.CumulConnect_Table>();

        public CumulConnect_Table() { }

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

            var zeroReader = new ZeroFormatterLoader<Model.CumulConnect_Table, Model.CumulConnect_TableList>();
            _data = zeroReader.Deserialize(eTableDataName.CumulConnect_Table.ToString());
        }

        /// <summary>
        /// Get Table Data
        /// </summary>
        /// <param name="idx">Rew Data Idx</param>
        /// <returns>Table Data</returns>
        public Model.CumulConnect_Table GetData(int idx)
        {
            // The list indexer throws ArgumentOutOfRangeException unless 0 <= idx <
            // GetDataCount().
            return _data[idx];
        }

        /// <summary>
        /// Get Reward Count
        /// </summary>
        /// <returns>Reward Count</returns>
        public int GetDataCount()
        {
            int count = _data.Count;
            return count;
        }
    }
}
