/*
 * Builds the quest catalogue from the Quest_Base table, turning each binary row into a DataForm
 * record filed under its tab index and then its quest index. Set loads only when the store is
 * empty, so Reset clears it before reloading. Lookups either go straight through both keys, scan
 * every tab for a quest index, or hand back a whole tab.
 */
using System.Collections.Generic;
using DataForm;
using System;

namespace DataTable
{
	public class Quest_Base : IDataTable
	{
        /// <summary>
        /// The outer key is Quest_Tab_Idx and the inner key is Quest_Idx; a quest index must be
        /// unique within its tab, or Dictionary.Add throws while loading.
        /// </summary>
        private Dictionary<int, Dictionary<int, DataForm.Quest_Base>> _data = new Dictionary<int, Dictionary<int, DataForm.Quest_Base>>();

        public Quest_Base() { }

        public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			if (_data.Count > 0)
				return;

			var loader = new ZeroFormatterLoader<Model.Quest_Base, Model.Quest_BaseList>();
			var table  = loader.Deserialize(eTableDataName.Quest_Base.ToString());

            for (int i = 0; i < table.Count; ++i)
            {
                DataForm.Quest_Base data = new DataForm.Quest_Base();
                var model = table[i];
                data.Quest_Idx = model.Quest_Idx;
                data.Quest_Tab_Idx = model.Quest_Tab_Idx;
                data.Quest_Type_Idx = model.Quest_Type_Idx;
                data.Next_Quest_Idx = model.Next_Quest_Idx;
                data.Quest_Point = model.Quest_Point;
                data.Clear_Type_Idx = model.Clear_Type_Idx;
                data.Quest_Series_Number = model.Quest_Series_Number;
                data.Clear_Value = model.Clear_Value;
                data.Clear_Value_Max = model.Clear_Value_Max;
                data.Title_String_Idx = model.Title_String_Idx;
                data.Contents_String_Idx = model.Contents_String_Idx;
                data.Battle_Mode_Type_Idx = model.Battle_Mode_Type_Idx;
                data.Battle_Mode_Type_Value = model.Battle_Mode_Type_Value;
                data.Quest_Use_Check = Convert.ToBoolean(model.Quest_Use_Check);
                data.Open_Team_Level = model.Open_Team_Level;
                // The three numbered reward column groups are copied into slots 0 to 2, so the
                // Reward_Item array must already have at least three entries.
                data.Reward_Item[0] = new DataForm.Reward_Item();
                data.Reward_Item[0].Reward_Item_Type_Idx = model.Reward_Item_Type_Idx_1;
                data.Reward_Item[0].Reward_Item_Idx = model.Reward_Item_Idx_1;
                data.Reward_Item[0].Reward_Item_Cnt = model.Reward_Item_Cnt_1;
                data.Reward_Item[1] = new DataForm.Reward_Item();
                data.Reward_Item[1].Reward_Item_Type_Idx = model.Reward_Item_Type_Idx_2;
                data.Reward_Item[1].Reward_Item_Idx = model.Reward_Item_Idx_2;
                data.Reward_Item[1].Reward_Item_Cnt = model.Reward_Item_Cnt_2;
                data.Reward_Item[2] = new DataForm.Reward_Item();
                data.Reward_Item[2].Reward_Item_Type_Idx = model.Reward_Item_Type_Idx_3;
                data.Reward_Item[2].Reward_Item_Idx = model.Reward_Item_Idx_3;
                data.Reward_Item[2].Reward_Item_Cnt = model.Reward_Item_Cnt_3;

                // Creates the inner dictionary the first time a tab index is seen, so a tab
                // appears only if at least one row uses it.
                Dictionary<int, DataForm.Quest_Base> dic = null;
                bool isTab = _data.TryGetValue(data.Quest_Tab_Idx, out dic);
                if(false == isTab)
                {
                    dic = new Dictionary<int, DataForm.Quest_Base>();
                    _data.Add(data.Quest_Tab_Idx, dic);
                }
                dic.Add(data.Quest_Idx, data);
            }
		}

        /// <summary>
        /// The second argument is used as the tab key; null comes back when either the tab or the
        /// quest index is absent.
        /// </summary>
        public DataForm.Quest_Base FindQuest(int nQuestIdx, int nQuestType)
        {
            if (_data.ContainsKey(nQuestType))
            {
                var dic = _data[nQuestType];
                if(dic.ContainsKey(nQuestIdx))
                {
                    return _data[nQuestType][nQuestIdx];
                }
            }

            return null;
        }

        /// <summary>
        /// Scans the tabs in dictionary enumeration order and returns the first quest with this
        /// index, so when two tabs reuse an index the result depends on that order; returns null
        /// when no tab has it.
        /// </summary>
        public DataForm.Quest_Base FindQuestbyId(int nIndex)
        {
            var enumerator = _data.GetEnumerator();
            while (enumerator.MoveNext())
            {
                DataForm.Quest_Base model;
                var dicQuest = enumerator.Current.Value;
                bool isFind = dicQuest.TryGetValue(nIndex, out model);
                if(true == isFind)
                {
                    return model;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the live inner dictionary rather than a copy, so changes made by the caller
        /// alter the loaded table; returns null for an unknown tab.
        /// </summary>
        public Dictionary<int, DataForm.Quest_Base> FindQuestListbyType(int questTabType)
        {
            if(_data.ContainsKey(questTabType))
            {
                return _data[questTabType];
            }

            return null;
        }

        /// <summary>
        /// Lists each tab index that holds at least one quest.
        /// </summary>
        public List<int> GetQuestTypeList()
        {
            List<int> typeList = new List<int>();
            foreach (var quest in _data)
            {
                typeList.Add(quest.Key);
            }

            return typeList;
        }
	}
}
