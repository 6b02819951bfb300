/*
 * Loads event price rows, keeps only each row's sell item count, and serves the results by
 * position in table order. Set skips loading when data is present, so Reset clears the list first.
 */
using Model;
using System.Collections.Generic;
using UnityEngine;
using DataForm;

namespace DataTable
{
    public class Event_Price_Table : IDataTable
    {
        private List<DataForm.Event_Price_Table> _data = new List<DataForm.Event_Price_Table>();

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

            ZeroFormatterLoader<Model.Event_Price_Table, Model.Event_Price_TableList> loader = new ZeroFormatterLoader<Model.Event_Price_Table, Model.Event_Price_TableList>();

            List<Model.Event_Price_Table> models = loader.Deserialize(eTableDataName.Event_Price_Table.ToString());

            models.ForEach(obj =>
            {
                DataForm.Event_Price_Table data = new DataForm.Event_Price_Table();
                // Only Sell_Item_Count is carried over; the other columns of the row are dropped.
                data.Sell_Item_Count = obj.Sell_Item_Count;

                _data.Add(data);
            });
        }

        public DataForm.Event_Price_Table GetData(int idx)
        {
            // idx is a zero-based row position, not a key, and out-of-range values throw.
            return _data[idx];
        }
    }
}
