/*
 * Loads the tutorial item table once and groups its rows by the base tutorial they belong to, so
 * that a tutorial's needed item indices can be fetched by its base Idx.
 */
using DataForm;
using Model;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace DataTable
{
    public class Tutorial_Need_Item : IDataTable
    {
        //key = Tutorial_Base_Idx
        Dictionary<int, List<DataForm.Tutorial_Need_Item>> _data = new Dictionary<int, List<DataForm.Tutorial_Need_Item>>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            // Set does nothing when data is already loaded. Reset clears the data first so that
            // Set reloads.
            if (_data.Count > 0)
            {
                return;
            }
            var loader = new ZeroFormatterLoader<Model.Tutorial_Need_Item, Model.Tutorial_Need_ItemList>();
            loader.Deserialize(eTableDataName.Tutorial_Need_Item.ToString());

            List<DataForm.Tutorial_Need_Item> value = null;
            for (int i = 0; i < loader._Tables.Count; i++)
            {
                var model = loader._Tables[i];
                DataForm.Tutorial_Need_Item tutorialDate = new DataForm.Tutorial_Need_Item();
    
                
                tutorialDate.Idx = model.Idx;
                tutorialDate.Tutorial_Base_Idx = model.Tutorial_Base_Idx;
                tutorialDate.Item_Type_Idx = model.Item_Type_Idx;
                tutorialDate.Item_Idx = model.Item_Idx;
                tutorialDate.Item_Cnt = model.Item_Cnt;


                // 해당하는 키값의 딕셔너리를 찾는다.
                _data.TryGetValue(tutorialDate.Tutorial_Base_Idx, out value);
                // 만약 키값이 없다면 새로 생성
                if (value is null)
                {
                    // TryGetValue leaves value null on a miss, so a list is created only for the
                    // first row of each base Idx. Later rows append to that list in table order.
                    value = new List<DataForm.Tutorial_Need_Item>();
                    _data.Add(tutorialDate.Tutorial_Base_Idx, value);
                }
                // 그 딕셔너리에 값을 추가한다.
                value.Add(tutorialDate);
            }
            

        }

        /// <summary>
        /// 튜토리얼 Idx를 가지고 그에 해당하는 것만 추려서 튜토리얼에서 쓰는 아이템 Idx를 리턴
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public List<int> GetDataIdxList(int key)
        {
            // Returns a new list holding only the Item_Idx values, in table order with duplicates
            // kept. A base Idx with no rows gives an empty list, never null.
            List<DataForm.Tutorial_Need_Item> data = null;
            _data.TryGetValue(key, out data);
            List<int> value = new List<int>();
            data?.ForEach(obj => value.Add(obj.Item_Idx));
            
            return value;
        }
    }

}
