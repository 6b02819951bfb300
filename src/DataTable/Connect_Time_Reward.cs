/*
 * Groups connection time rewards by their Connect_Time in seconds, with each key holding every
 * reward row for that time. GetConnectTime reads the server's reported connection time from
 * QueryData and compares it with the last reward time. IsNeedConnectTimeInfoUpdate then reports
 * whether that time is still below the final reward time.
 */
using DataForm;
using Model;
using System.Collections.Generic;
using System.Linq;

namespace DataTable
{
    public class Connect_Time_Reward : IDataTable
    {
        private Dictionary<int, List<DataForm.Connect_Time_Reward>> _data = new Dictionary<int, List<DataForm.Connect_Time_Reward>>();

        public Connect_Time_Reward() { }

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Model.Connect_Time_Reward, Model.Connect_Time_RewardList> loader = new ZeroFormatterLoader<Model.Connect_Time_Reward, Model.Connect_Time_RewardList>();
            var table = loader.Deserialize(eTableDataName.Connect_Time_Reward.ToString());

            table.ForEach((obj) =>
            {
                List<DataForm.Connect_Time_Reward> dataLst = null;

                var data = new DataForm.Connect_Time_Reward();
                data.Connect_Time = obj.Connect_Time;
                data.Reward_Item_Type_Idx = obj.Reward_Item_Type_Idx;
                data.Reward_Item_Idx = obj.Reward_Item_Idx;
                data.Reward_Item_Count = obj.Reward_Item_Count;

                // Several rows with the same Connect_Time add to one shared list.
                if (_data.TryGetValue(obj.Connect_Time, out dataLst) == false)
                {
                    dataLst = new List<DataForm.Connect_Time_Reward>();
                    _data.Add(obj.Connect_Time, dataLst);
                }
                dataLst.Add(data);
            });
        }

        public List<DataForm.Connect_Time_Reward> GetData(int secondTime)
        {
            // The indexer throws KeyNotFoundException for a time that has no rewards.
            return _data[secondTime];
        }

        public int GetLastConnectTime()
        {
            // Takes the final entry in dictionary enumeration order; Last throws
            // InvalidOperationException when the table is empty.
            return _data.Last().Value.Last().Connect_Time;
        }

        public int GetDataCount()
        {
            // Counts the distinct connect times, not the individual reward rows.
            int count = _data.Count;
            return count;
        }

        /// <summary>
        ///  해당 함수로 구해진 연속 접속시간 정보가 Time Reward 테이블에 없을 경우, 직전 테이블에서 값이 얻어진다.
        /// </summary>
        public int GetConnectTime()
        {
            if (QueryData._EventInfo._EventConnectTimeInfo.Count == 0)
                return 0;

            int connect_time = 0;
            int additionalTime = 5; // 재접속 전 까지의 시간
            int serverTime = QueryData._EventInfo._EventConnectTimeInfo[0].connect_time;
            // The limit is read through GameData.GetTable rather than from this instance directly.
            int limitTime = GameData.GetTable<DataTable.Connect_Time_Reward>().GetLastConnectTime();

            bool overLimitTime = (serverTime >= limitTime);
            // Example with a limit of 3600: a server time of 100 gives 95, a server time of 3
            // gives -2, which the next line raises to 0, and a server time of 3600 or more is
            // returned unchanged.
            connect_time = (overLimitTime == false) ? (serverTime - additionalTime) : serverTime;
            connect_time = (connect_time >= 0) ? connect_time : 0;

            return connect_time;
        }

        public bool IsNeedConnectTimeInfoUpdate()
        {
            // Returns true when there is no server time yet, or when the connect time is still
            // below the last reward time.
            bool isUpdateTime = (QueryData._EventInfo._EventConnectTimeInfo.Count != 0
                                  && GetConnectTime() >= GameData.GetTable<DataTable.Connect_Time_Reward>().GetLastConnectTime());

            return !isUpdateTime;
        }

        public Dictionary<int, List<DataForm.Connect_Time_Reward>> GetAllData()
        {
            return _data;
        }
    }
}
