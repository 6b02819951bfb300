/*
 * Loads monthly goods rows into a list and returns either the first row matching a
 * Monthly_Goods_Idx (null if none) or the whole list. Set appends without clearing, so Reset is
 * the way to reload.
 */
using System.Collections.Generic;

using DataForm;
using Model;

namespace DataTable
{
    public class Monthly_Goods_Table : IDataTable
    {

        private List<Model.Monthly_Goods_Table> _data = new List<Model.Monthly_Goods_Table>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }
        
        public void Set()
        {
            var tableLoader = new ZeroFormatterLoader<Model.Monthly_Goods_Table, Model.Monthly_Goods_TableList>();
            var list = tableLoader.Deserialize(eTableDataName.Monthly_Goods_Table.ToString());

            list.ForEach(obj =>
            {
                _data.Add(obj);
            });
        }

        public Model.Monthly_Goods_Table GetData(int index)
        {
            // A linear search; with repeated indices the earliest row wins.
            return _data.Find(obj => obj.Monthly_Goods_Idx == index);
        }

        public List<Model.Monthly_Goods_Table> GetDataList()
        {
            // This is the internal list itself, so any change a caller makes also changes what
            // GetData searches.
            return _data;
        }
    }
}
