/*
 * Loads the Event_File table and serves banner and info URLs with their versions for gacha events.
 * Set deserializes the whole table into _data once. On its first call, GetDataCount builds
 * _useData, keeping only the rows whose cycling position in the GachaEventBase table is marked in
 * use. The filtered list is read as two halves: banners in the first half and info entries in the
 * second, at the same offset. GetBannerUrl and GetBannerVersion index _useData directly, so a
 * GetDataCount call must have filled it first.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class GachaEventUrlInfo : IDataTable
    {
        private List<Event_File> _data = new List<Event_File>();
        /// <summary>
        /// Rows from _data that passed the GachaEventBase filter; empty until the first
        /// GetDataCount call.
        /// </summary>
        private List<Event_File> _useData = new List<Event_File>();

        public void Reset()
        {
            _data.Clear();
            _useData.Clear();
            // Both lists are cleared so that the next GetDataCount rebuilds the filter from
            // freshly loaded rows.
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
            {
                return;
            }

            ZeroFormatterLoader<Event_File, Event_FileList> loader =
                new ZeroFormatterLoader<Event_File, Event_FileList>();
            _data = loader.Deserialize(eTableDataName.Event_File.ToString());
        }

        public Model.Event_File GetData(int eventUrl_idx)
        {
            return _useData[eventUrl_idx];
        }

        public int GetDataCount()
        {
            // The filter is built only once; later calls return the cached count until Reset
            // clears _useData.
            if (_useData.Count == 0)
            {
                int idx = 0;
                var table = GameData.GetTable<GachaEventBase>();
                var eventCount = table.GetEventBaseCount(); 
                
                // idx walks 0 to eventCount-1 and wraps: with eventCount 3 and 6 rows, rows 0 to 5
                // are checked against event slots 0, 1, 2, 0, 1, 2.
                for (int i = 0; i < _data.Count; i++)
                {
                    bool useEventBase = table.IsUseEventBase(idx);
                    if (useEventBase)
                    {
                        _useData.Add(_data[i]);
                    }
                    if (idx == eventCount - 1)
                    {
                        idx = 0;
                    }
                    else
                    {
                        idx++;
                    }
                }
            }
            return _useData.Count;


        }

        public int GetBannerLastIndex()
        {
            // With 6 filtered rows this returns 2, the last index of the banner half 0 to 2.
            return (GetDataCount() / 2) - 1;
        }

        public string GetBannerUrl(int idx)
        {
            return GetData(idx).file_url ;
        }

        public int GetBannerVersion(int idx)
        {
            return GetData(idx).version;
        }

        public int GetInfoUrlVersion(int idx)
        {
            // Info entries sit in the second half: with 6 filtered rows, info index 1 reads row 4.
            return GetData(idx + (GetDataCount() / 2)).version;
        }

        public string GetInfoUrl(int idx)
        {
            return GetData(idx + (GetDataCount() / 2)).file_url;
        }
    }
}
