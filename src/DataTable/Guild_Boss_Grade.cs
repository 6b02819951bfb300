/*
 * Loads the Guild_Boss_Grade table once. Each row describes one boss HP phase with its HP
 * threshold, guild point value and buff. GetHpIdx turns accumulated damage into a phase index. The
 * other getters read that phase's points, buff level or buff index, and return 0 when the phase is
 * missing.
 */
using System;
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Guild_Boss_Grade : IDataTable
    {
        private List<Model.Guild_Boss_Grade> _data = new List<Model.Guild_Boss_Grade>();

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
            
            ZeroFormatterLoader<Model.Guild_Boss_Grade, Guild_Boss_GradeList> loader = new ZeroFormatterLoader<Model.Guild_Boss_Grade, Guild_Boss_GradeList>();
            _data = loader.Deserialize(eTableDataName.Guild_Boss_Grade.ToString());
        }

        public int GetGuildPoint(int phase)
        {
            Model.Guild_Boss_Grade data = _data.Find(o => o.Guild_Boss_HP_Idx == phase);
            if( data == null) return  0;
            return data.Gc_Value;
        }

        /// <summary>
        /// Walks every row and keeps the last one whose Guild_Boss_HP is at or below damage, so the
        /// result depends on row order. With thresholds 0, 1000 and 5000 on phases 1, 2 and 3,
        /// damage 3000 returns phase 2; if no threshold is reached, it returns 0.
        /// </summary>
        public int GetHpIdx(int damage)
        {
            int resultHpIdx = 0;
            
            foreach (var data in _data)
            {
                if (data.Guild_Boss_HP > damage) continue; 
                resultHpIdx = data.Guild_Boss_HP_Idx;
            }

            return resultHpIdx;
        }

        public int GetBuffLv(int phase)
        {
            // Phase here is a Guild_Boss_HP_Idx such as GetHpIdx returns.
            Model.Guild_Boss_Grade data = _data.Find(o => o.Guild_Boss_HP_Idx == phase);
            if( data == null) return  0;
            return  Convert.ToInt32(data.Guild_Boss_Buff_Lv);
        }
        
        public int GetBuffIdx(int phase)
        {
            Model.Guild_Boss_Grade data = _data.Find(o => o.Guild_Boss_HP_Idx == phase);
            if( data == null) return  0;
            return  Convert.ToInt32(data.Guild_Boss_Buff_Idx);
        }
    }
}
