/*
 * Loads the VIP table once into a dictionary keyed by VIP level and answers per-level lookups and
 * max-level checks.
 */
using System.Collections.Generic;

namespace DataTable
{
    public class Vip : IDataTable
    {
        Dictionary<int, DataForm.Vip> _data = new Dictionary<int, DataForm.Vip>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;
            var loader = new ZeroFormatterLoader<Model.Vip_Table, Model.Vip_TableList>();
            List<Model.Vip_Table> data = loader.Deserialize(eTableDataName.Vip_Table.ToString());

            data.ForEach(obj => {
                // Dictionary.Add throws if two rows share a Vip_Level.
                _data.Add(obj.Vip_Level, new DataForm.Vip(obj));
            });
        }

        public DataForm.Vip GetData(int vip_level)
        {
            // Returns null for a level that has no row.
            DataForm.Vip data = null;
            _data.TryGetValue(vip_level, out data);
            return data;
        }

        /// <summary>
        /// 자기 자신이 현재 최대 레벨인지 확인
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        public bool IsMaxVIP(int lv)
        {
            return (GetMaxVipLv() == lv);
        }

        /// <summary>
        /// Vip의 최대 레벨 확인
        /// </summary>
        /// <returns></returns>
        public int GetMaxVipLv()
        {
            // Scans every key for the largest, starting from 0, so an empty table, or one with
            // only negative levels, gives 0. With levels 0 to 15 it returns 15, and IsMaxVIP(15)
            // is true.
            int VIPMaxValue = 0;
            foreach (KeyValuePair<int, DataForm.Vip> pair in _data)
            {
                if (VIPMaxValue < pair.Key)
                {
                    VIPMaxValue = pair.Key;
                }
            }
            return VIPMaxValue;
        }
    }
}
