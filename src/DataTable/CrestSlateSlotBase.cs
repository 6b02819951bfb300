/*
 * Loads the slate slot base table into a list once and looks rows up by Slate_Slot_Idx with a
 * linear search.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class CrestSlateSlotBase : IDataTable
    {
        private List<Slate_Slot_Base_Table> _data = new List<Slate_Slot_Base_Table>();

        public CrestSlateSlotBase() { }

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
            // Skips loading while rows are present; Reset clears the list first so this lets a
            // reload through.
            if (_data.Count > 0)
            {
                return;
            }

            var zeroReader = new ZeroFormatterLoader<Slate_Slot_Base_Table, Slate_Slot_Base_TableList>();
            _data = zeroReader.Deserialize(eTableDataName.Slate_Slot_Base_Table.ToString());
        }

        /// <summary>
        /// Get Table Data
        /// </summary>
        /// <param name="index">Data index</param>
        /// <returns>Table Data</returns>
        public Slate_Slot_Base_Table GetData(int index)
        {
            // List.Find returns the first row whose Slate_Slot_Idx matches, or the default value
            // when none does.
            return _data.Find(o => o.Slate_Slot_Idx == index);
        }
    }
}
