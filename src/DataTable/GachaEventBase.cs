/*
 * Loads the event gacha base rows and answers by row position: banner change time, row count, and
 * whether a row is switched on. GachaEventBaseInfo walks these rows in order to pick which event
 * gacha rows are in use.
 */
using System.Collections.Generic;
using Model;
using DataForm;

namespace DataTable
{
    public class GachaEventBase : IDataTable
    {
        private List<Model.Gacha_Event_Base> _data = new List<Model.Gacha_Event_Base>();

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
            ZeroFormatterLoader<Model.Gacha_Event_Base, Model.Gacha_Event_BaseList> loader = new ZeroFormatterLoader<Model.Gacha_Event_Base, Model.Gacha_Event_BaseList>();
            _data = loader.Deserialize(eTableDataName.Gacha_Event_Base.ToString());
        }

        public Model.Gacha_Event_Base GetData(int idx)
        {
            // idx is a zero-based row position and must be below GetEventBaseCount.
            return _data[idx];
        }

        public int GetEventBannerChangeTime(int idx)
        {
            return GetData(idx).Gacha_Event_Baner_RTime;
        }

        public int GetEventBaseCount()
        {
            return _data.Count;
        }

        public bool IsUseEventBase(int idx)
        {
            // Any nonzero Exposure_On_Off counts as on.
            return _data[idx].Exposure_On_Off != 0;
        }
    }
}
