/*
 * Loads the equipment awakening rows, wraps each with a stat object built from the row, and
 * indexes them by awakening step and then by item part index. FindData walks that two-level index
 * and filters the small per-part list by hero role, subtype and element. FindDataList instead
 * scans the flat list to collect every matching row below a given step. Reset clears both
 * collections before Set rebuilds them, because Set itself appends without checking what is
 * already loaded.
 */
using System.Collections.Generic;
using DataForm;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Equip_Awaken_Table : IDataTable
    {
        private List<EquipAwaken> _data = new List<EquipAwaken>();
        /// <summary>
        /// Maps Awaken_Step to a map from Item_Parts_Idx to rows; rows that share both keys stay in
        /// table order in the inner list.
        /// </summary>
        private Dictionary<int, Dictionary<int, List<EquipAwaken>>> _dataStepDic = new Dictionary<int, Dictionary<int, List<EquipAwaken>>>();

        public void Reset()
        {
            _data.Clear();
            _dataStepDic.Clear();
            Set();
        }

        public void Set()
        {
            ZeroFormatterLoader<Model.Equip_Awaken_Table, Model.Equip_Awaken_TableList> loader = new ZeroFormatterLoader<Model.Equip_Awaken_Table, Model.Equip_Awaken_TableList>();
            List<Model.Equip_Awaken_Table> models = loader.Deserialize(eTableDataName.Equip_Awaken_Table.ToString());

            for (int i = 0; i < models.Count; ++i)
            {
                EquipAwaken data = new EquipAwaken();
                data._baseStat = new DataForm.UnitStat(models[i]);
                data._table = models[i];
                _data.Add(data);
            }
            SetupDictionary();
        }

        /// <summary>
        /// Must run after _data is filled. It appends to any existing buckets, so running it twice
        /// over the same data puts each row in its bucket twice.
        /// </summary>
        private void SetupDictionary()
        {
            Dictionary<int, List<EquipAwaken>> step_dic = null;
            List<EquipAwaken> equip_list = null;

            for (int i = 0; i < _data.Count; i++)
            {
                if (!_dataStepDic.TryGetValue(_data[i]._table.Awaken_Step, out step_dic))
                {
                    step_dic = new Dictionary<int, List<EquipAwaken>>();
                    _dataStepDic.Add(_data[i]._table.Awaken_Step, step_dic);
                }

                if (!step_dic.TryGetValue(_data[i]._table.Item_Parts_Idx, out equip_list))
                {
                    equip_list = new List<EquipAwaken>();
                    equip_list.Add(_data[i]);
                    step_dic.Add(_data[i]._table.Item_Parts_Idx, equip_list);
                }
                else
                    equip_list.Add(_data[i]);
            }
        }

        public EquipAwaken FindData(int heroRoleIndex, int subTypeIdx, int partIndex, int step, int heroElementIdx)
        {
            Dictionary<int, List<EquipAwaken>> dicStep = null;
            EquipAwaken awakenData = null;

            if (_dataStepDic.TryGetValue(step, out dicStep))
            {
                List<EquipAwaken> awakenList = null;
                if (dicStep.TryGetValue(partIndex, out awakenList))
                {
                    // Returns the first row in table order that matches role, subtype and element.
                    // It returns null when the step, the part or the match is missing.
                    awakenData = awakenList.Find(info => { return info._table.Hero_Role_Idx == heroRoleIndex && info._table.SubType_Idx == subTypeIdx && info._table.Hero_Element_Idx == heroElementIdx; });
                }
            }

            return awakenData;
        }

        public List<EquipAwaken> FindDataList(int heroRoleIndex, int subTypeIdx, int partIndex, int nowStep, int heroElementIdx)
        {
            List<EquipAwaken> waAwakenList = new List<EquipAwaken>();

            for (int i = 0; i < _data.Count; i++)
            {
                // Uses the flat list rather than the index because it needs a range on step. For
                // example, nowStep 3 collects matching rows of steps 1 and 2 but not step 3.
                if (_data[i]._table.Hero_Role_Idx == heroRoleIndex &&
                    _data[i]._table.SubType_Idx == subTypeIdx &&
                    _data[i]._table.Item_Parts_Idx == partIndex &&
                    _data[i]._table.Hero_Element_Idx == heroElementIdx &&
                    _data[i]._table.Awaken_Step < nowStep)
                {
                    waAwakenList.Add(_data[i]);
                }
            }

            return waAwakenList;
        }
    }
}
