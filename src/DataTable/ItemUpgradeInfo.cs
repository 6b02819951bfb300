using System.Collections.Generic;
using DataForm;
using Model;

namespace DataTable
{
    public class ItemUpgradeInfo : IDataTable
    {
        /// <summary>
        /// Keyed by Item_Level, so each level appears at most once; a repeated level makes Add
        /// throw while loading.
        /// </summary>
        private Dictionary<int, Model.Item_Buildup_Table> _table = new Dictionary<int, Model.Item_Buildup_Table>();

        public void Reset()
        {
            _table.Clear();
            // Set has no early return here, so clearing first keeps the reload from throwing on
            // keys that already exist.
            Set();
        }

        public void Set()
        {
            var tableLoader = new ZeroFormatterLoader<Model.Item_Buildup_Table, Model.Item_Buildup_TableList>();
            var list = tableLoader.Deserialize(eTableDataName.Item_Buildup_Table.ToString());

            list.ForEach(obj =>
            {
                _table.Add(obj.Item_Level, obj);
            });
        }

        // 레벨업에 필요한 돌멩이 갯수
        public int CalcStoneCost(int currentLv, int targetLv)
        {
            var start = _table.ContainsKey(currentLv) ? _table[currentLv].Demand_Stone_Accrue_Cnt : 0;    // 시작 레벨 총 누적 돌멩이
            var end = _table.ContainsKey(targetLv) ? _table[targetLv].Demand_Stone_Accrue_Cnt : 0;        // 끝 레벨 총 누적 돌멩이

            return end - start;
        }

        // 레벨업에 필요한 골드
        public int CalcLevelupGold(int currentLv, int targetLv)
        {
            var start = _table.ContainsKey(currentLv) ? _table[currentLv].Cost_Accrue_Gold : 0;    // 시작 레벨 총 누적 골드
            var end = _table.ContainsKey(targetLv) ? _table[targetLv].Cost_Accrue_Gold : 0;        // 끝 레벨 총 누적 골드

            return end - start;
        }

        /// <summary>
        /// 레벨업 비용(골드)을 계산합니다
        /// </summary>
        public int CalcGoldOnceLevelUpCost(int currentLv)
        {
            // Only the next level's row is read, so both arguments are the same level. Returns 0
            // when currentLv is the last level in the table.
            if (!IsInData(currentLv + 1, currentLv + 1))   // 테이블에 해당 레벨 값이 존재하는지 체크
                return 0;

            return _table[currentLv + 1].Cost_Gold;
        }

        private bool IsInData(int currentLv, int targetLv)
        {
            return _table.ContainsKey(currentLv) && _table.ContainsKey(targetLv);
        }
    }
}
