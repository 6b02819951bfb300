/*
 * Loads alarm event rows into a list and picks message indices for an alarm ticker. Set copies
 * each row, turning a Use_Check of 1 into true and starting every hasAlarm flag as false.
 * GetRandomSayIdx and GetNextSayIdx choose an index from one of two ranges. When an alarm is
 * active the range is the event rows, from 1 up to the row count. Otherwise it is the alarm string
 * range, from 101 up to the last index of the alarm string table. Both methods pass their result
 * through CheckValue, which may redirect it to a row flagged with hasAlarm.
 */
using DataForm;
using Model;
using System.Collections.Generic;

namespace DataTable
{
    public class Alarm_Event : IDataTable
    {
        /// <summary>
        /// Rows keep table load order; lookups by Idx search the whole list, so an Idx does not
        /// have to match a row's position.
        /// </summary>
        private List<DataForm.Alarm_Event> _data = new List<DataForm.Alarm_Event>();

        /// <summary>
        /// Lowest index of the event range, used when an alarm is active.
        /// </summary>
        private const int minIdx_Notice = 1;
        /// <summary>
        /// Lowest index of the string range, used when no alarm is active.
        /// </summary>
        private const int minIdx_Say = 101;

        public Alarm_Event()
        {
        }

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            // Returns early when rows are already loaded; Reset clears the list first so that Set
            // reloads.
            if (_data.Count > 0)
                return;
            var loader = new ZeroFormatterLoader<Model.Alarm_Event, Model.Alarm_EventList>();
            var table = loader.Deserialize(eTableDataName.Alarm_Event.ToString());

            for (int i = 0; i < table.Count; ++i)
            {
                var tData = new DataForm.Alarm_Event();
                var info = table[i];

                tData.Idx = info.Idx;
                tData.Battle_Mode_Type_Idx = info.Battle_Mode_Type_Idx;
                // The table stores Use_Check as an integer, and only the value 1 counts as
                // enabled.
                tData.Use_Check = info.Use_Check == 1;
                // Every row starts with hasAlarm false, so CheckValue and IsUseAlarm reject a row
                // until this flag is set to true.
                tData.hasAlarm = false;

                _data.Add(tData);
            }
        }

        public List<DataForm.Alarm_Event> GetData()
        {
            return _data;
        }

        public DataForm.Alarm_Event GetData(int idx)
        {
            return _data.Find(obj => obj.Idx == idx);
        }

        /// <summary>
        /// 알람 여부에따라 멘트 테이블 인덱스 추출
        /// (경보 발령 단, 내용이 없는 경우 기본 멘트로 출력)
        /// </summary>
        public int GetRandomSayIdx(bool hasAlarm)
        {
            int max = 0;
            int rand = 0;

            if (hasAlarm)
            {
                max = _data.Count;
                // With an alarm active the upper bound is the row count; with 5 rows the draw
                // starts at 1 and is bounded by 5.
                rand = BLUtils._Random.Next(minIdx_Notice, max);
            }
            else
            {
                // This random path uses the last index of the alarm string table, and
                // GetNextSayIdx wraps on that same last index.
                max = DataString._BaseString.GetLastIdx(eStringTableName.String_Alarm);
                rand = BLUtils._Random.Next(minIdx_Say, max);
            }


            // An index that matches no row's Idx is returned unchanged, so plain string-range
            // values such as 101 usually pass straight through.
            rand = CheckValue(hasAlarm, rand);
            return rand;
        }

        public int GetNextSayIdx(bool hasAlarm, int sayIdx)
        {
            // Example without an alarm and a last string index of 120: index 119 becomes 120, and
            // index 120 wraps back to 101.
            int maxIdx = GetMaxStringIdx(hasAlarm);

            if (sayIdx >= maxIdx)
            {
                sayIdx = GetMinStringIdx(hasAlarm);
            }
            else if(!hasAlarm)
            {
                ++sayIdx;
            }
            else
            {
                // With an alarm active, the index skips forward to the next row that IsUseAlarm
                // accepts instead of simply adding one.
                sayIdx = AddSayIdx(sayIdx, maxIdx);
            }

            sayIdx = CheckValue(hasAlarm, sayIdx);
            return sayIdx;
        }

        private int AddSayIdx(int sayIdx, int maxIdx)
        {
            // Steps one index at a time and stops at the first usable row. If no row is usable it
            // stops at maxIdx; for example, starting at 2 with maxIdx 5 and no usable rows, it
            // returns 5.
            while (sayIdx < maxIdx)
            {
                ++sayIdx;

                if (IsUseAlarm(sayIdx))
                    break;
            }

            return sayIdx;
        }

        public int CheckValue(bool hasAlarm, int sayIdx)
        {
            // GetData returns null when no row has this Idx, and the index is then kept as given.
            var t = GetData(sayIdx);
            if (t == null)
                return sayIdx;

            // A disabled row, or, with an alarm active, a row whose hasAlarm is false, is replaced
            // by the Idx of the first row in list order that has hasAlarm set.
            if (!GetData(sayIdx).Use_Check || (hasAlarm && !GetData(sayIdx).hasAlarm))
                sayIdx = GetData().Find(obj => obj.hasAlarm).Idx;

            return sayIdx;
        }

        public bool IsUseAlarm(int sayIdx)
        {
            // A row is usable only when it is enabled, has hasAlarm set, and the
            // AlarmEventController allows content for the row's battle mode. A row with this Idx
            // must exist.
            return GetData(sayIdx).Use_Check && GetData(sayIdx).hasAlarm && Singleton<AlarmEventController>._Instance.IsAbleContent((eBattleModeType)GetData(sayIdx).Battle_Mode_Type_Idx);
        }

        private int GetMinStringIdx(bool hasAlarm)
        {
            if (hasAlarm)
                return minIdx_Notice;
            else
                return minIdx_Say;
        }

        private int GetMaxStringIdx(bool hasAlarm)
        {
            // Treats the row count as the highest event index.
            if (hasAlarm)
                return _data.Count;
            else
                return DataString._BaseString.GetLastIdx(eStringTableName.String_Alarm);
        }
    }
}
