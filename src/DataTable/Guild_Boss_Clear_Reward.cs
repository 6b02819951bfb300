/*
 * Loads the Guild_Boss_Clear_Reward table once and serves it whole or finds the reward row for one
 * boss.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Guild_Boss_Clear_Reward : IDataTable
    {
        private List<Model.Guild_Boss_Clear_Reward> _data = new List<Model.Guild_Boss_Clear_Reward>();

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
            
            ZeroFormatterLoader<Model.Guild_Boss_Clear_Reward, Guild_Boss_Clear_RewardList> loader = new ZeroFormatterLoader<Model.Guild_Boss_Clear_Reward, Guild_Boss_Clear_RewardList>();
            _data = loader.Deserialize(eTableDataName.Guild_Boss_Clear_Reward.ToString());
        }

        public List<Model.Guild_Boss_Clear_Reward> GetData()
        {
            return _data;
        }

        public Model.Guild_Boss_Clear_Reward GetData(int idx)
        {
            // Keyed by Guild_Boss_Idx, so idx is a boss index rather than a reward row number;
            // returns null when no boss matches.
            return _data.Find(o => o.Guild_Boss_Idx == idx);
        }
    }
}
