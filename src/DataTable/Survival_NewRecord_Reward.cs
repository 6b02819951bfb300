/*
 * Keeps the new-record reward rows in table order. Set replaces the whole list with the
 * deserialized one rather than appending.
 */
using System.Collections.Generic;
namespace DataTable
{
	public class Survival_NewRecord_Reward : IDataTable
    {
        List<Model.Survival_NewRecord_Reward> _data = new List<Model.Survival_NewRecord_Reward>();
		public void Reset()
        {
            _data.Clear();
            Set();
        }
        public void Set()
        {
            var loader = new ZeroFormatterLoader<Model.Survival_NewRecord_Reward, Model.Survival_NewRecord_RewardList>();
            _data = loader.Deserialize(eTableDataName.Survival_NewRecord_Reward.ToString());
        }

        /// <summary>
        /// Returns the Accumulate_Idx of the first row whose inclusive Min–Max damage range
        /// contains the value, or 0 if none does. With rows 0–999 → 1 and 1000–4999 → 2, a damage
        /// of 1000 gives 2.
        /// </summary>
        public int GetRewardIdx(int dameage)
        {
            foreach(Model.Survival_NewRecord_Reward data in _data)
            {
                if(data.Accumulate_Damage_Min <= dameage
                    && data.Accumulate_Damage_Max >= dameage)
                {
                    return data.Accumulate_Idx;
                }
            }
            return 0;
        }
        
        public Model.Survival_NewRecord_Reward GetRewardInfo(int idx)
        {
            return _data.Find(o=>o.Accumulate_Idx == idx);
        }
    }
}
