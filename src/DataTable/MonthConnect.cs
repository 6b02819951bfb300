/*
 * Loads MonthConnect_Table rows once, copies each into a DataForm.MonthConnect keyed by
 * Month_Connect_Idx, and serves lookups by that index plus the number of loaded entries. Reset
 * clears the dictionary so that Set's already-loaded guard lets it reload.
 */
using DataForm;
using Model;
using System.Collections.Generic;

namespace DataTable
{
    public class MonthConnect : IDataTable
    {
        private Dictionary<int, DataForm.MonthConnect> _data = new Dictionary<int, DataForm.MonthConnect>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }


        public void Set()
        {
            // An already filled table is not reloaded.
            if (_data.Count > 0)
                return;

            var tableLoader = new ZeroFormatterLoader<MonthConnect_Table, MonthConnect_TableList>();
            var list = tableLoader.Deserialize(eTableDataName.MonthConnect_Table.ToString());

            list.ForEach(obj =>
            {
                DataForm.MonthConnect result = new DataForm.MonthConnect();
                result.Month_Connect_Idx = obj.Month_Connect_Idx;
                result.Month_Sequ = obj.Month_Sequ;
                result.Daily_Sequ = obj.Daily_Sequ;
                result.Reward_Item_Idx = obj.Reward_Item_Idx;
                result.Reward_Item_Cnt = obj.Reward_Item_Cnt;
                result.Vip_Level = obj.Vip_Level;
                result.Reward_Item_Vip_Level_Value = obj.Reward_Item_Vip_Level_Value;
                result.Vip_String = obj.Vip_String;
                // Add throws ArgumentException on a repeated Month_Connect_Idx, which stops the
                // load, so that column must be unique.
                _data.Add(obj.Month_Connect_Idx, result);
            });
        }

        /// <summary>
        /// Month_Connect_Idx 에 대한 테이블을 찾습니다.
        /// </summary>
        public DataForm.MonthConnect GetData(int monthConnect_idx)
        {
            DataForm.MonthConnect row = null;
            // On a miss TryGetValue leaves row null, so this returns null instead of throwing.
            _data.TryGetValue(monthConnect_idx, out row);
            return row;
        }

        public int GetDataCount()
        {
            // Because keys are unique, this equals the number of rows loaded.
            int count = _data.Count;
            return count;
        }
    }
}
