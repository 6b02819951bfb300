/*
 * Builds festival quests from table rows, merging all rows that share a festival event index into
 * one quest whose reward slots are filled by each row's reward order. While loading it tracks the
 * highest day category seen, which Get_oepnCategory reports. The query methods filter the merged
 * quests by day, tab, clear type or clear value. ClearClientValue resets the progress and sort
 * fields those quests carry at run time. InitFestivalList refreshes festival notices through the
 * event notice manager and then sets the flag exposed as _InitComplete.
 */
using System.Collections.Generic;
using DataForm;
using Model;
using System;

namespace DataTable
{
    public class Festival_Event_Table : IDataTable
    {
        /// <summary>
        /// Holds the highest Quest_Day_Category among loaded quests. It is 0 until Set runs and is
        /// not lowered by Reset.
        /// </summary>
        private int _oepnCategory = 0;
        private bool _initComplete = false;
        public bool _InitComplete { get { return _initComplete; } }
        #region 변수

        private Dictionary<int, DataForm.Festival_Event_Table> _data = new Dictionary<int, DataForm.Festival_Event_Table>();

        #endregion 변수

        /// <summary>
        /// Returns every quest to zero progress and the completeN_playN sort, the same state Set
        /// gives new quests; the loaded table fields are left alone.
        /// </summary>
        public virtual void ClearClientValue()
        {
            foreach (KeyValuePair<int, DataForm.Festival_Event_Table> pair in _data)
            {
                pair.Value.cur_value = 0;
                pair.Value._sort = eQuestSort.completeN_playN;
            }
        }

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
            ZeroFormatterLoader<Model.Festival_Event_Table, Model.Festival_Event_TableList> loader = new ZeroFormatterLoader<Model.Festival_Event_Table, Model.Festival_Event_TableList>();

            List<Model.Festival_Event_Table> models = loader.Deserialize(eTableDataName.Festival_Event_Table.ToString());

            models.ForEach(obj =>
            {
                DataForm.Festival_Event_Table data = null;
                int idx = obj.Festival_Event_Idx;
                // Only the first row for an index sets the quest fields and updates the day
                // maximum; later rows with the same index only add rewards.
                bool find = _data.TryGetValue(idx, out data);
                if (!find)
                {
                    data = new DataForm.Festival_Event_Table();
                    data.Event_Idx = obj.Event_Idx;
                    data.Event_Value = obj.Event_Value;
                    data.Festival_Event_Idx = obj.Festival_Event_Idx;
                    data.Quest_Day_Category = obj.Quest_Day_Category;
                    data.Quest_Tab_Catagory = obj.Quest_Tab_Catagory;
                    data.Clear_Type_Idx = (eQuestClearType)obj.Clear_Type_Idx;
                    data.Clear_Value = obj.Clear_Value;
                    data.Clear_Value_Max = obj.Clear_Value_Max;
                    data.Battle_Mode_Type_Idx = (eBattleModeType)obj.Battle_Mode_Type_Idx;
                    data._sort = eQuestSort.completeN_playN;
                    _oepnCategory = Math.Max(_oepnCategory, obj.Quest_Day_Category);
                    
                    _data.Add(idx, data);
                }

                // Reward_Order is 1-based, so order 1 fills slot 0 and order 3 fills slot 2. A
                // repeated order overwrites the earlier row's item in that slot.
                int order = obj.Reward_Order - 1;
                if (data.Reward_Item[order] == null)
                {
                    data.Reward_Item[order] = new DataForm.Reward_Item();
                }
                data.Reward_Item[order].Reward_Item_Type_Idx = obj.Reward_Item_Type_Idx;
                data.Reward_Item[order].Reward_Item_Idx = obj.Reward_Item_Idx;
                data.Reward_Item[order].Reward_Item_Cnt = obj.Reward_Item_Cnt;
            });
        }

        public List<DataForm.Festival_Event_Table> GetDataTabList(int dayNum)
        {
            List<DataForm.Festival_Event_Table> targetList = new List<DataForm.Festival_Event_Table>();
	        foreach (KeyValuePair<int, DataForm.Festival_Event_Table> pair in _data)
	        {
	              // Keeps one quest per tab for the day, the first met in dictionary enumeration
	              // order. For example, five day-2 quests spread over tabs 1 and 2 give two
	              // entries.
	              if (dayNum == pair.Value.Quest_Day_Category && targetList.Find(obj=>obj.Quest_Tab_Catagory == pair.Value.Quest_Tab_Catagory)==null)
	              {
	                   targetList.Add(pair.Value);
	              }
	        }

	        return targetList;
        }

        /// <summary>
        /// Returns festival event indices, which work as keys for GetData(int).
        /// </summary>
        public List<int> GetDataListNum(eQuestClearType clearType)
        {
            List<int> targetListnum = new List<int>();
            foreach (KeyValuePair<int, DataForm.Festival_Event_Table> pair in _data)
            {
               if(clearType == pair.Value.Clear_Type_Idx)
               {
                   targetListnum.Add(pair.Value.Festival_Event_Idx);
               }
            }
            return targetListnum;
        }

        public List<DataForm.Festival_Event_Table> GetDataList(eQuestClearType clearType)
        {
            List<DataForm.Festival_Event_Table> targetList = new List<DataForm.Festival_Event_Table>();
            foreach (KeyValuePair<int, DataForm.Festival_Event_Table> pair in _data)
            {
                if (clearType == pair.Value.Clear_Type_Idx)
                {
                    targetList.Add(pair.Value);
                }
            }
            return targetList;
        }

        public List<DataForm.Festival_Event_Table> GetDataList(int dayNum, int tabNum)
        {
            List<DataForm.Festival_Event_Table> targetList = new List<DataForm.Festival_Event_Table>();

            foreach (KeyValuePair<int, DataForm.Festival_Event_Table> pair in _data)
            {
                if (dayNum == pair.Value.Quest_Day_Category && tabNum == pair.Value.Quest_Tab_Catagory)
                {
                    targetList.Add(pair.Value);
                }
            }
            return targetList;
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by the caller affect this table.
        /// </summary>
        public Dictionary<int, DataForm.Festival_Event_Table> GetData()
        {
            return _data;
        }

        public DataForm.Festival_Event_Table GetData(int festiValIdx)
        {
            // Throws KeyNotFoundException for an index with no row.
            return _data[festiValIdx];
        }

        public List<DataForm.Festival_Event_Table> GetDataList(eQuestClearType clearType, int clearValue)
        {
            List<DataForm.Festival_Event_Table> targetList = new List<DataForm.Festival_Event_Table>();
            foreach (KeyValuePair<int, DataForm.Festival_Event_Table> pair in _data)
            {
                if (clearType == pair.Value.Clear_Type_Idx && clearValue == pair.Value.Clear_Value)
                {
                    targetList.Add(pair.Value);
                }
            }
            return targetList;
        }

        public int GetCount()
        {
            return _data.Count;
        }

        public int Get_oepnCategory()
        {
            return _oepnCategory;
        }

        public void InitFestivalList()
        {
            // The notice update runs before the flag is set, so _InitComplete still reads false
            // during that call.
            SingletonMono<EventNoticeManager>.Instance.UpdateFestivalNoti();
            _initComplete = true;
        }

        public bool IsAllClearReward()
        {
            // Reads the festival info kept in QueryData, not the loaded table.
            return Convert.ToBoolean(QueryData._EventInfo._EventFestivalInfo.is_all_clear_reward);
        }
    }
}
