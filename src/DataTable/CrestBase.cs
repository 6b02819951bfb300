/*
 * Loads the crest table once through ZeroFormatterLoader and wraps each row as a
 * DataForm.CrestBase keyed by Crest_Idx. While loading, it also builds a per-crest list of passive
 * skill indices from the row's three passive columns. The lookups read these two dictionaries: by
 * index, by type/status/grade filter, and for name or explanation text. Set does nothing while
 * _data holds rows, so a reload must go through Reset.
 */
using DataForm;
using Model;
using System.Collections.Generic;
using System;

namespace DataTable
{
    public class CrestBase : IDataTable
    {
        /// <summary>
        /// Keyed by Crest_Idx; Dictionary.Add throws if two table rows share the same Crest_Idx.
        /// </summary>
        private Dictionary<int, DataForm.CrestBase> _data = new Dictionary<int, DataForm.CrestBase>();
        /// <summary>
        /// Crest index to the positive passive skill indices of that crest, in column order 1, 2,
        /// 3.
        /// </summary>
        private Dictionary<int, List<int>> _passiveSkilsDic = new Dictionary<int, List<int>>();

        public CrestBase()
        {

        }
        /// <summary>
        /// Reset Table Data
        /// </summary>
        public void Reset()
        {
            // Both _data and _passiveSkilsDic are cleared here, so SetupPassiveSkills rebuilds
            // every crest's passive list from the current table.
            _data.Clear();
            _passiveSkilsDic.Clear();
            Set();
        }
        /// <summary>
        /// Set Table Data
        /// </summary>
        public void Set()
        {
            // A non-empty dictionary means the table is already loaded; Reset empties it first so
            // this guard lets a reload through.
            if (_data.Count > 0 )
            {
                return;
            }

            var zeroReader = new ZeroFormatterLoader<Crest_Base_Table, Crest_Base_TableList>();
            List<Crest_Base_Table> table = zeroReader.Deserialize(eTableDataName.Crest_Base_Table.ToString());

            for (int i = 0; i < table.Count; i++)
            {
                DataForm.CrestBase data = new DataForm.CrestBase();
                data._table = table[i];
                data._item_Idx = table[i].Crest_Idx;
                data._item_Type_Idx = (eItem_Type_Idx)table[i].Item_Type_Idx;
                data._item_Icon_Name = table[i].Crest_Type_Resource;
                data._Sell_Gold = table[i].Resell_Item_Cost;
                data.SetLocalizeString();

                _data.Add(data._item_Idx, data);

                // SetupPassiveSkills reads data._table, so it must run after _table is assigned
                // above.
                SetupPassiveSkills(data._item_Idx, data); 
            }
        }

        private void SetupPassiveSkills(int crestIndex, DataForm.CrestBase data) 
        {
            // An existing entry is kept as is, so the first list built for a crest index wins.
            if (_passiveSkilsDic.ContainsKey(crestIndex)) 
            {
                return;
            }

            List<int> passiveList = new List<int>();
            // Only values above zero are kept: columns 101, 0, 205 give [101, 205]. A crest with
            // no passives still gets an empty list.
            if (data._table.Crest_Passive_Idx_1 > 0)
            {
                passiveList.Add(data._table.Crest_Passive_Idx_1);
            }
            if (data._table.Crest_Passive_Idx_2 > 0)
            {
                passiveList.Add(data._table.Crest_Passive_Idx_2);
            }
            if (data._table.Crest_Passive_Idx_3 > 0)
            {
                passiveList.Add(data._table.Crest_Passive_Idx_3);
            }
            _passiveSkilsDic.Add(crestIndex, passiveList);
        }

        public List<int> GetPassiveList(int crestIndex) 
        {
            // The indexer throws KeyNotFoundException for an index with no entry, unlike GetData,
            // which returns null.
            return _passiveSkilsDic[crestIndex];
        }

        /// <summary>
        /// Get Table Data
        /// </summary>
        /// <param name="index">Data Index</param>
        /// <returns>Table Data</returns>
        public DataForm.CrestBase GetData(int index)
        {
            DataForm.CrestBase data = null;

            if (_data.TryGetValue(index, out data) == false)
            {
                return null;
            }

            return data;
        }

        public List<DataForm.CrestBase> FindDatas(int type, int status, int grade)
        {
            List<DataForm.CrestBase> datas = new List<DataForm.CrestBase>();

            foreach (var data in _data.Values)
            {
                // eCrestType.ALL turns the type filter off, and eCrestStatusType.ALL does the same
                // for status below. Grade has no such case and must match exactly: type ALL,
                // status 2, grade 3 returns every grade-3 crest with status 2.
                bool typeResult = (type != (int)eCrestType.ALL) ? (data._table.Crest_Type_Idx == type) : true;
                bool gradeResult = data._table.Crest_Grade_Idx == grade;
                bool statusResult = (status != (int)eCrestStatusType.ALL) ? (data._table.Crest_Status_Type_Idx == status) : true;

                if (typeResult)
                {
                    if (gradeResult)
                    {
                        if (statusResult)
                        {
                            datas.Add(data);
                        }
                    }
                }
            }

            return datas;
        }

        public string GetCrestInfoString(int index)
        {
            DataForm.CrestBase Data = GetData(index);
            // The index must belong to a loaded crest, since GetData returns null otherwise. Every
            // tag occurrence becomes Crest_Dec_Value as text: "Attack +<>PROPERTY<>%" with 15
            // gives "Attack +15%".
            string resultString = Data._Item_Explain.Replace(GetPropertyTag(), Data._table.Crest_Dec_Value.ToString());
            return resultString;
        }

        public string GetCrestNameString(int index)
        {
            DataForm.CrestBase Data = GetData(index);
            return Data._Item_Name;
        }

        public string GetPropertyTag()
        {
            return "<>PROPERTY<>";
        }

        public eItem_Type_Idx GetItemTypeIdx(int index)
        {
            DataForm.CrestBase data = null;
            if (_data.TryGetValue(index, out data) == false)
            {
                // An unknown index maps to eItem_Type_Idx.Non instead of throwing.
                return eItem_Type_Idx.Non;
            }
            return data._item_Type_Idx;
        }
    }
}
