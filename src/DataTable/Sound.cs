/*
 * Loads the sound table once and indexes its rows by Sound_Idx. GetData returns the row, or null
 * for an unknown index, and Reset clears and reloads the table.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Sound:IDataTable
    {
        Dictionary<int,Model.Sound_Table> _data = new Dictionary<int,Sound_Table>();

        public Sound()
        {

        }

        public void Reset()
        {
            _data.Clear();
            this.Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader< Sound_Table,Sound_TableList> localFromzer = new ZeroFormatterLoader<Sound_Table, Sound_TableList>();
            List<Sound_Table> list= localFromzer.Deserialize(eTableDataName.Sound_Table.ToString());
            // The deserialized rows themselves are stored, keyed by Sound_Idx; a repeated index
            // makes Dictionary.Add throw.
            list.ForEach(obj => _data.Add(obj.Sound_Idx, obj));
        }

        public Sound_Table GetData(int sound_idx)
        {
            if (!_data.ContainsKey(sound_idx))
                return null;

            return _data[sound_idx];
        }
    }
}
