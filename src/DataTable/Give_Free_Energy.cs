/*
 * Loads the Give_Free_Energy table once and copies each Model row, field by field, into a
 * DataForm.Give_Free_Energy kept in _data. Readers get the whole list, one row by position, or the
 * row count. The copy runs only while _data is empty, so repeated Set calls keep the first result.
 */
using System;
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Give_Free_Energy : IDataTable
    {
        /// <summary>
        /// Holds the converted DataForm rows, not the Model rows that the loader returns.
        /// </summary>
        private List<DataForm.Give_Free_Energy> _data = new List<DataForm.Give_Free_Energy>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
            {
                return;
            }

            ZeroFormatterLoader<Model.Give_Free_Energy, Give_Free_EnergyList> loader = new ZeroFormatterLoader<Model.Give_Free_Energy, Give_Free_EnergyList>();
            var _saveData = loader.Deserialize(eTableDataName.Give_Free_Energy.ToString());

            // The copy keeps the loaded order, so GetData(index) follows table order.
            _saveData.ForEach(obj =>
            {
                var data = new DataForm.Give_Free_Energy();
                data.Give_Free_Energy_Order = obj.Give_Free_Energy_Order;
                data.Give_Free_Energy_Start_Time = obj.Give_Free_Energy_Start_Time;
                data.Give_Free_Energy_End_Time = obj.Give_Free_Energy_End_Time;
                data.Give_Energy_Count = obj.Give_Energy_Count;
                data.Sell_Item_Idx = obj.Sell_Item_Idx;
                data.Sell_Item_Count = obj.Sell_Item_Count;

                _data.Add(data);
            });
        }

        public List<DataForm.Give_Free_Energy> GetAllData()
        {
            // Returns the live list, so any change a caller makes is seen by every later reader.
            return _data;
        }
        
        public DataForm.Give_Free_Energy GetData(int index)
        {
            return _data[index];
        }

        public int GetDataCount()
        {
            int result = _data.Count;
            
            return result;
        }
    }
}
