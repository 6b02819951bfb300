/*
 * Holds every event gacha row and, on first demand, a second list of only the rows whose event
 * base is switched on, kept in the same single/multi pair layout. GetBaseEventData selects from
 * that list using the event index chosen in QueryData. The simple mission methods filter the full
 * list by the event type value that EventController returns for GetData(20).
 */
using System.Collections.Generic;
using Model;
using DataForm;

namespace DataTable
{
    public class GachaEventBaseInfo : IDataTable
    {
        private List<Model.Gacha_Event_Table> _data = new List<Model.Gacha_Event_Table>();
        /// <summary>
        /// Filled lazily by GetBaseEventData and cleared only by Reset.
        /// </summary>
        private List<Model.Gacha_Event_Table> _useData = new List<Model.Gacha_Event_Table>();

        public void Reset()
        {
            _data.Clear();
            _useData.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
            {
                return;
            }
            ZeroFormatterLoader<Model.Gacha_Event_Table, Model.Gacha_Event_TableList> loader = new ZeroFormatterLoader<Model.Gacha_Event_Table, Model.Gacha_Event_TableList>();
            _data = loader.Deserialize(eTableDataName.Gacha_Event_Table.ToString());
        }

        public Model.Gacha_Event_Table GetEventData(int idx)
        {
            return _useData[idx];
        }

        public Model.Gacha_Event_Table GetBaseEventData(eGachaStyle gachaStyle)
        {
            if (_useData.Count == 0)
            {
                int argumentIdx = 0;
                int eventBaseCount = GameData.GetTable<GachaEventBase>().GetEventBaseCount();
                for (int base_loop = 0; base_loop < eventBaseCount; base_loop++)
                {
                    if (GameData.GetTable<GachaEventBase>().IsUseEventBase(base_loop))
                    {
                        // argumentIdx always equals base_loop here, so base n maps to rows 2n and
                        // 2n+1. For example, with bases 0 and 2 switched on, rows 0,1 and 4,5 are
                        // copied.
                        _useData.Add(_data[base_loop + argumentIdx]);
                        _useData.Add(_data[base_loop + argumentIdx + 1]);
                    }
                    argumentIdx += 1;
                }
            }

            // Indexes the filtered list, not the full one, so choice 1 with Multi reads
            // _useData[3].
            int index = QueryData._Gacha._ChoiceEventIndex * 2;
            index = gachaStyle == eGachaStyle.Multi ? index + 1 : index;
            return GetEventData(index);
        }

        /// <summary>간단 미션 가챠 - 고정 테이블</summary>
        public List<Model.Gacha_Event_Table> GetSimpleMissionGachaData()
        {
            return _data;
        }

        /// <summary>간단 미션 가챠 - 데이터 얻기</summary>
        public Model.Gacha_Event_Table GetBaseSimpleMissionGachaData(eGachaStyle gachaStyle)
        {
            // Filters the full list and returns the first single-count or first multi-count row,
            // or null when none match.
            List<Model.Gacha_Event_Table> search_data = GetSimpleMissionGachaData().FindAll(o => o.Gacha_Event_Value == SingletonMono<EventController>.Instance.GetData(20).event_type_value);
            switch (gachaStyle)
            {
                case eGachaStyle.Single:
                    return search_data.Find(o => o.Gacha_Count == 1);
                case eGachaStyle.Multi:
                    return search_data.Find(o => o.Gacha_Count > 1);
                default:
                    return null;
            }
        }
    }
}
