/*
 * Groups event completion reward rows by event index and turns each row into a reward record with
 * a nested reward item. GetData serves the whole group for a popup event type. Set loads only when
 * the dictionary is empty, so Reset clears it first to force a reload.
 */
using System.Collections.Generic;
using DataForm;
using EventSystem;
using Model;

namespace DataTable
{
    public class Event_Complete_Reward : IDataTable
    {
        private Dictionary<int, List<DataForm.Event_Complete_Reward>> _data = new Dictionary<int, List<DataForm.Event_Complete_Reward>>();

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
            ZeroFormatterLoader<Model.Event_Complete_Reward, Model.Event_Complete_RewardList> loader = new ZeroFormatterLoader<Model.Event_Complete_Reward, Model.Event_Complete_RewardList>();

            List<Model.Event_Complete_Reward> models = loader.Deserialize(eTableDataName.Event_Complete_Reward.ToString());

            models.ForEach(obj =>
            {
                List<DataForm.Event_Complete_Reward> datas;
                // Rows for one event are appended in table order, so an event with three rows
                // yields a list of three rewards.
                bool find = _data.TryGetValue(obj.Event_Idx, out datas);
                DataForm.Event_Complete_Reward data = new DataForm.Event_Complete_Reward();
                data.Event_Idx = obj.Event_Idx;
                data.Event_Value = obj.Event_Value;

                data.rewardItem = new DataForm.Reward_Item();
                data.rewardItem.Reward_Item_Idx = obj.Reward_Item_Idx;
                data.rewardItem.Reward_Item_Type_Idx = obj.Reward_Item_Type_Idx;
                data.rewardItem.Reward_Item_Cnt = obj.Reward_Item_Cnt;
                if (!find)
                {
                    datas = new List<DataForm.Event_Complete_Reward>();
                    _data.Add(obj.Event_Idx, datas);
                }
                datas.Add(data);
            });
        }

        public List<DataForm.Event_Complete_Reward> GetData(eventPopType eventIdx)
        {
            // The enum value is used directly as the event key. An event with no rows makes the
            // indexer throw KeyNotFoundException.
            return _data[(int)eventIdx];
        }
    }
}
