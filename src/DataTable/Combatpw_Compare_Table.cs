/*
 * Loads combat power comparison rows and maps a comparison rate to a monster HP fraction.
 */
using DataForm;
using System.Collections.Generic;

namespace DataTable
{
    public class Combatpw_Compare_Table : IDataTable
    {
        private List<Model.Combatpw_Compare_Table> _data = new List<Model.Combatpw_Compare_Table>();

        public Combatpw_Compare_Table()
        {
        }

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            // There is no already-loaded check here, so every call reloads the whole table.
            var loader = new ZeroFormatterLoader<Model.Combatpw_Compare_Table, Model.Combatpw_Compare_TableList>();
            _data = loader.Deserialize(eTableDataName.Combatpw_Compare_Table.ToString());
        }

        /// <summary>
        /// 입력한 비율에따른 몬스터의 체력비율 반환 (0~1값 반환)
        /// </summary>
        public float GetMonsterHp_Per(float rate)
        {
            // The first row in list order whose inclusive range contains the rate is used.
            foreach (var table in _data)
            {
                if (table.Combatpw_Compare_Per_Min <= rate &&
                    table.Combatpw_Compare_Per_Max >= rate)
                {
                    // The table holds a percentage, so 80 becomes 0.8.
                    return table.MonsterHp_Per / 100.0f;
                }
            }
            // A rate that no row covers leaves monster HP at full strength.
            return 1.0f;
        }
    }
}
