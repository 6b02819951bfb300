using Model;
using System.Collections.Generic;

namespace DataTable
{
    /// <summary>
    /// Loads the destroyer critical bonus table once and maps a critical count to a bonus gold
    /// percentage.
    /// </summary>
    public class Daily_Destroyer_RewardPlus : IDataTable
    {
        private List<Model.Daily_Destroyer_RewardPlus> _data = new List<Model.Daily_Destroyer_RewardPlus>();

        public Daily_Destroyer_RewardPlus() { }

        /// <summary>
        /// Reset Table Data.
        /// </summary>
        public void Reset()
        {
            _data.Clear();
            Set();
        }

        /// <summary>
        /// Set Table Data.
        /// </summary>
        public void Set()
        {
            // Skips loading while rows are present; Reset clears the list first.
            if (_data.Count > 0)
            {
                return;
            }
            var zeroReader = new ZeroFormatterLoader<Model.Daily_Destroyer_RewardPlus, Model.Daily_Destroyer_RewardPlusList>();

            _data = zeroReader.Deserialize(eTableDataName.Daily_Destroyer_RewardPlus.ToString());
        }

        /// <summary>
        /// Scans every row in table order and keeps the bonus of the last row whose Critical_Val is
        /// at most critical_count. With thresholds 5, 10, 20 worth 10, 20, 30 and a count of 12,
        /// the result is 20. A count below every threshold gives 0.
        /// </summary>
        public int GetCritical_Per(int critical_count)
        {
            int criticalVal = 0;
            foreach (var rewardData in _data)
            {
                if (rewardData.Critical_Val <=  critical_count)
                {
                    criticalVal = rewardData.Critical_Plus_Gold_Per;  
                }
            }
            return criticalVal;
        }
    }
}
