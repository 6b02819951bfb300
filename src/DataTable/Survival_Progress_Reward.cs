/*
 * Keeps survival progress reward rows in table order and picks a row by stage row and hero level.
 */
using System.Collections.Generic;
namespace DataTable
{
	public class Survival_Progress_Reward : IDataTable
    {
        /// <summary>
        /// Stage row value that marks the all-clear reward rows.
        /// </summary>
        const int _allClearStageIndex = 100;
        List<Model.Survival_Progress_Reward> _data = new List<Model.Survival_Progress_Reward>();
		public void Reset()
        {
            _data.Clear();
            Set();
        }
        public void Set()
        {
            var loader = new ZeroFormatterLoader<Model.Survival_Progress_Reward, Model.Survival_Progress_RewardList>();
            _data = loader.Deserialize(eTableDataName.Survival_Progress_Reward.ToString());
        }

        /// <summary>
        /// Returns the first row with the same Stage_Row whose inclusive level range holds heroLv,
        /// for example Min 21 to Max 40 for level 30. With no match it returns the first row of the
        /// table, which requires the table to be non-empty.
        /// </summary>
        public Model.Survival_Progress_Reward GetRewardInfo(int stageRow, int heroLv)
        {
            foreach(Model.Survival_Progress_Reward data in _data)
            {
                if( stageRow == data.Stage_Row
                    && data.Base_Hero_Level_Min <= heroLv
                    && data.Base_Hero_Level_Max >= heroLv)
                    return data;
            }
            return _data[0];
        }

        /// <summary>
        /// Same search with Stage_Row fixed at 100 and the same first-row fallback.
        /// </summary>
        public Model.Survival_Progress_Reward GetAllClearRewardInfo(int heroLv)
        {
            foreach (Model.Survival_Progress_Reward data in _data)
            {
                if (_allClearStageIndex == data.Stage_Row
                    && data.Base_Hero_Level_Min <= heroLv
                    && data.Base_Hero_Level_Max >= heroLv)
                    return data;
            }
            return _data[0];
        }
    }
}
