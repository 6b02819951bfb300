/*
 * Loads the Guild_Contribution_Reward table once and serves it whole or finds one row by its
 * contribution reward index.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Guild_Contribution_Reward : IDataTable
    {
        private List<Model.Guild_Contribution_Reward> _data = new List<Model.Guild_Contribution_Reward>();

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
            
            ZeroFormatterLoader<Model.Guild_Contribution_Reward, Guild_Contribution_RewardList> loader = new ZeroFormatterLoader<Model.Guild_Contribution_Reward, Guild_Contribution_RewardList>();
            _data = loader.Deserialize(eTableDataName.Guild_Contribution_Reward.ToString());
        }

        public List<Model.Guild_Contribution_Reward> GetData()
        {
            return _data;
        }

        public Model.Guild_Contribution_Reward GetData(int idx)
        {
            // Matches on Guild_Contribution_Reward_Idx rather than list position; returns null
            // when no row has that index.
            return _data.Find(o => o.Guild_Contribution_Reward_Idx == idx);
        }
    }
}
