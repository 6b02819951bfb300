/*
 * Loads destroyer gold reward rows once. It gives either the gold summed up to a wave or the gold
 * for one exact wave, both for a given destroyer level.
 */
using Model;
using System.Collections.Generic;

namespace DataTable
{
    public class Daily_Destroyer_GoldReward : IDataTable
    {
        private List<Model.Daily_Destroyer_GoldReward> _data = new List<Model.Daily_Destroyer_GoldReward>();

        public Daily_Destroyer_GoldReward() { }

        /// <summary>
        /// Reset Table Data.
        /// </summary>
        public void Reset()
        {
            _data.Clear();
            Set();
        }

        /// <summary>
        /// Set Table Data
        /// </summary>
        public void Set()
        {
            // Skips loading while rows are present; Reset clears the list first.
            if (_data.Count > 0)
            {
                return;
            }
            var zeroReader = new ZeroFormatterLoader<Model.Daily_Destroyer_GoldReward, Model.Daily_Destroyer_GoldRewardList>();

            _data = zeroReader.Deserialize(eTableDataName.Daily_Destroyer_GoldReward.ToString());
        }

        public int GetDefaultAccumulateRewardGold(int destroyerLv, int waveCount)
        {
            int goldReward = 0;
            foreach (var rewardData in _data)
            {
                // Adds Reward_Gold from every row at this level whose Wave is at most waveCount:
                // waves 1, 2, 3 worth 100, 200, 300 with waveCount 2 give 300.
                if (rewardData.Destoryer_Level == destroyerLv && rewardData.Wave <= waveCount)
                {
                    goldReward = goldReward + rewardData.Reward_Gold;
                }
            }
            return goldReward;
        }

        public int GetDefaultRewardGold(int destroyerLv, int waveCount)
        {
            foreach (var rewardData in _data)
            {
                // Returns the first row matching both level and exact wave; 0 when there is none.
                if (rewardData.Destoryer_Level == destroyerLv && rewardData.Wave == waveCount)
                {
                    return rewardData.Reward_Gold;
                }
            }
            return 0;
        }
    }
}
