/*
 * Loads jewel rows once and wraps each in a DataForm.Jewel_Base_Table keyed by Jewel_Idx, carrying
 * its item type, icon name, sell gold and localized strings. Set returns early while the
 * dictionary holds any entry, so Reset clears it first to force a reload. Lookups on an unknown
 * index return null or eItem_Type_Idx.Non instead of throwing.
 */
using System.Collections.Generic;

using DataForm;
using Model;

namespace DataTable
{
    public class Jewel_Base_Table : IDataTable
    {
        private Dictionary<int, DataForm.Jewel_Base_Table> _data = new Dictionary<int, DataForm.Jewel_Base_Table>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            // Skipping when entries exist makes repeated Set calls cheap and keeps them from
            // adding the same keys twice.
            if (_data.Count > 0)
                return;

            var tableLoader = new ZeroFormatterLoader<Model.Jewel_Base_Table, Model.Jewel_Base_TableList>();
            var datas = tableLoader.Deserialize(eTableDataName.Jewel_Base_Table.ToString());

            for ( int i = 0; i < datas.Count; i++ )
            {
                DataForm.Jewel_Base_Table data = new DataForm.Jewel_Base_Table();
                data._table = datas[i];
                data._item_Idx = datas[i].Jewel_Idx;
                // The raw integer is cast straight to the enum, so a value with no named member is
                // kept as that number.
                data._item_Type_Idx = (eItem_Type_Idx)datas[i].Item_Type_Idx;
                data._item_Icon_Name = datas[i].Jewel_Icon;
                data._Sell_Gold = datas[i].Jewel_Cost;
                data.SetLocalizeString();
                // Dictionary.Add throws ArgumentException on a repeated Jewel_Idx, which stops the
                // load partway, so jewel indices in the table must be unique.
                _data.Add(data._item_Idx, data);
                

            }

        }

        /// <summary>
        /// 특정한 루비 idx에 대한 정보를 전해줍니다. 
        /// </summary>
        public DataForm.Jewel_Base_Table GetData(int index)
        {
            DataForm.Jewel_Base_Table table = null;
            // TryGetValue leaves table null on a miss, so callers must null-check the result.
            if (_data.TryGetValue(index, out table) == false)
            {
                return null;
            }      
            return table;

        }


        /// <summary>
        /// 특정한 루비 ITEM 데이터의 루비 타입을 확인해주는 함수. 
        /// </summary>
        public eItem_Type_Idx GetItemTypeIdx(int index) {
            DataForm.Jewel_Base_Table table = null;
            if(_data.TryGetValue(index, out table)) {
                return table._item_Type_Idx;
            }

            // Non is the fallback for an unknown index, so callers can't tell a missing jewel from
            // one whose type really is Non.
            return eItem_Type_Idx.Non;
        }
    }

}
