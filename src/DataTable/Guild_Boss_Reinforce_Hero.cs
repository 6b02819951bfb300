/*
 * Loads the Guild_Boss_Reinforce_Hero table once and serves it whole or finds one row by its buff
 * index.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Guild_Boss_Reinforce_Hero : IDataTable
    {
        private List<Model.Guild_Boss_Reinforce_Hero> _data = new List<Model.Guild_Boss_Reinforce_Hero>();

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
            
            ZeroFormatterLoader<Model.Guild_Boss_Reinforce_Hero, Guild_Boss_Reinforce_HeroList> loader = new ZeroFormatterLoader<Model.Guild_Boss_Reinforce_Hero, Guild_Boss_Reinforce_HeroList>();
            _data = loader.Deserialize(eTableDataName.Guild_Boss_Reinforce_Hero.ToString());
        }

        public List<Model.Guild_Boss_Reinforce_Hero> GetData()
        {
            return _data;
        }

        public Model.Guild_Boss_Reinforce_Hero GetData(int buffIdx)
        {
            // Keyed by Buff_Idx rather than list position; returns null when no row matches, and
            // the first match on duplicates.
            return _data.Find(o => o.Buff_Idx == buffIdx);
        }
    }
}
