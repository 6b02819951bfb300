/*
 * Loads the Guild_Boss_Ranking_Reward table once and serves it whole or finds one row by its
 * ranking reward index.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Guild_Boss_Ranking_Reward : IDataTable
    {
        private List<Model.Guild_Boss_Ranking_Reward> _data = new List<Model.Guild_Boss_Ranking_Reward>();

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
            
            ZeroFormatterLoader<Model.Guild_Boss_Ranking_Reward, Guild_Boss_Ranking_RewardList> loader = new ZeroFormatterLoader<Model.Guild_Boss_Ranking_Reward, Guild_Boss_Ranking_RewardList>();
            _data = loader.Deserialize(eTableDataName.Guild_Boss_Ranking_Reward.ToString());
        }

        public List<Model.Guild_Boss_Ranking_Reward> GetData()
        {
            return _data;
        }

        public Model.Guild_Boss_Ranking_Reward GetData(int idx)
        {
            // Matches on Guild_Boss_Ranking_Reward_Idx, not list position; returns null when no
            // row has that index.
            return _data.Find(o => o.Guild_Boss_Ranking_Reward_Idx == idx);
        }
    }
}
