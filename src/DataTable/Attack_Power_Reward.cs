/*
 * Expands each attack power reward row into one entry per rank inside its ranking range, then
 * groups the entries by rank in a dictionary. A rank lookup is then a single key access. Rows
 * whose ranges overlap add to the same rank's list.
 */
using DataForm;
using System.Collections.Generic;

namespace DataTable
{
    public class Attack_Power_Reward : IDataTable
    {
        private const int Power_Rank_Max = 50;
        private Dictionary<int, List<DataForm.Attack_Power_Reward>> _data = new Dictionary<int, List<DataForm.Attack_Power_Reward>>();

        public Attack_Power_Reward() { }

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Model.Attack_Power_Reward, Model.Attack_Power_RewardList> loader = new ZeroFormatterLoader<Model.Attack_Power_Reward, Model.Attack_Power_RewardList>();
            var table = loader.Deserialize(eTableDataName.Attack_Power_Reward.ToString());

            // This variable is shared by every lambda call, and TryGetValue or the new list
            // reassigns it for each rank.
            List<DataForm.Attack_Power_Reward> dataLst = null;
            table.ForEach((obj) =>
            {
                // The range is inclusive; a row with minimum 4 and maximum 6 adds entries to ranks
                // 4, 5 and 6. A row whose minimum is above its maximum adds nothing.
                for (int i = obj.Attack_Power_Ranking_Min; i <= obj.Attack_Power_Ranking_Max; i++)
                {
                    var reward = new DataForm.Attack_Power_Reward();
                    reward.Rank = i;
                    reward.Event_Value = obj.Event_Value;
                    reward.Reward_Item_Count = obj.Reward_Item_Count;
                    reward.Reward_Item_Idx = obj.Reward_Item_Idx;
                    reward.Reward_Item_Type_Idx = obj.Reward_Item_Type_Idx;
                    if (_data.TryGetValue(i, out dataLst) == false)
                    {
                        dataLst = new List<DataForm.Attack_Power_Reward>();
                        _data.Add(i, dataLst);
                    }
                    dataLst.Add(reward);
                }
            });
        }

        public List<DataForm.Attack_Power_Reward> GetData(int rank)
        {
            // The indexer throws KeyNotFoundException for a rank that no row covers.
            return _data[rank];
        }
    }
}
