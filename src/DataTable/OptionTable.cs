/*
 * Turns option rows into three 16-slot flag arrays, one for each of eOptimizationType High, Normal
 * and Low. Each row's Idx picks the slot, and Convert.ToBoolean turns its High, Normal and Low
 * values into flags. Get and GetData read those arrays, and both throw KeyNotFoundException for a
 * type that Set has not filled.
 */
using System;
using System.Collections.Generic;

namespace DataTable
{
    public class OptionTable : IDataTable
    {
        private List<Model.Option_Table> _data = new List<Model.Option_Table>();
        private Dictionary<eOptimizationType, bool[]> _dicData = new Dictionary<eOptimizationType, bool[]>();

        public void Reset()
        {
            // Only _data is cleared; _dicData keeps its arrays. Set then overwrites the slots
            // named in the new rows, and any other slot keeps its earlier value.
            _data.Clear();
            Set();
        }

        public void Set()
        {
            var tableLoader = new ZeroFormatterLoader<Model.Option_Table, Model.Option_TableList>();
            _data = tableLoader.Deserialize(eTableDataName.Option_Table.ToString());

            foreach (Model.Option_Table option in _data)
            {
                // Idx is used directly as the array slot, so it must be between 0 and 15. For
                // example, Idx 3 writes slot 3 in all three arrays.
                eOptimizationFlagType type = ( eOptimizationFlagType ) option.Idx;
                Set( eOptimizationType.High, type, Convert.ToBoolean( option.High_Value ) );
                Set( eOptimizationType.Normal, type, Convert.ToBoolean( option.Normal_Value ) );
                Set( eOptimizationType.Low, type, Convert.ToBoolean( option.Low_Value ) );
            }
        }

        private void Set( eOptimizationType type, eOptimizationFlagType flagType, bool value ) 
        {
            bool[] dataArr = null;
            if (_dicData.ContainsKey(type))
            {
                dataArr = _dicData[type];
            }
            else
            {
                // The array is created the first time a type is seen, with a fixed length of 16. A
                // flag index of 16 or more throws IndexOutOfRangeException.
                dataArr = new bool[16];
                _dicData.Add(type, dataArr);
            }

            dataArr[(int)flagType] = value;
        }

        public bool[] GetData( eOptimizationType type )
        {
            // Returns the stored array itself, so writing to it changes what Get reports.
            return _dicData[type];
        }

        public bool Get( eOptimizationType type, eOptimizationFlagType flagType )
        {
            return _dicData[type][(int)flagType];
        }
    }
}
