/*
 * Keeps the stage reward item rows in table order and answers which items a stage can give.
 * FindReward filters by stage and reward type and keeps the first row for each item index. Set
 * loads once, and Reset clears and reloads.
 */
using Model;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DataTable
{
    public class Stage_Reward_Item : IDataTable
    {
        List<Model.Stage_Reward_Item> _data = new List<Model.Stage_Reward_Item>();

        public Stage_Reward_Item()
        {

        }

        public void Reset()
        {
            _data.Clear();
            this.Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Model.Stage_Reward_Item, Model.Stage_Reward_ItemList> localFromzer
                = new ZeroFormatterLoader<Model.Stage_Reward_Item, Model.Stage_Reward_ItemList>();
            List<Model.Stage_Reward_Item> list = localFromzer.Deserialize(eTableDataName.Stage_Reward_Item.ToString());

            list.ForEach(obj =>
            {
                _data.Add(obj);
            });



        }
        
        /// <summary>
        /// Item , Reward_Type_Idx == 1
        /// </summary>
        /// <param name="stageIdx"></param>
        /// <returns></returns>
        public List<Model.Stage_Reward_Item> FindReward(int stageIdx)
        {
            // 중복제거 . 웨이브 마다 같은 아이템이 나오므로 
            List<Model.Stage_Reward_Item> list = new List<Model.Stage_Reward_Item>();
            // Holds the item indexes already taken; Contains is a linear scan, so its cost grows
            // with the number of distinct items per stage.
            List<int> duplicateRestrictList = new List<int>();

            foreach (var item in _data)
            {
                if(item.Stage_Idx == stageIdx)
                {
                    if(item.Reward_Type_Idx == 1)  // Item
                    {
                        // Only the first row for an Item_Idx is returned, in table order; later
                        // rows for the same item are dropped even if their other fields differ.
                        if (!duplicateRestrictList.Contains(item.Item_Idx))
                        {
                            list.Add(item);
                            duplicateRestrictList.Add(item.Item_Idx);

                        }
                    }
                }
            }

            // An empty list, not null, when the stage has no type-1 rows.
            return list;
        }

        public List<Model.Stage_Reward_Item> GetAll()
        {
            // The stored list itself is returned, not a copy.
            return _data;
        }
    }
}
