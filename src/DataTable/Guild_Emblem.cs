/*
 * Keeps the guild emblem table as one list and maps color, mark and background indexes to their
 * resource strings. Each getter takes the first row whose matching index column equals the
 * argument. Set loads only into an empty list, so Reset clears the list before reloading.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Guild_Emblem : IDataTable
    {
        private List<global::Model.Guild_Emblem> _data = new List<global::Model.Guild_Emblem>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Guild_Emblem, global::Model.Guild_EmblemList> loder = new ZeroFormatterLoader<global::Model.Guild_Emblem, global::Model.Guild_EmblemList>();

            _data = loder.Deserialize(eTableDataName.Guild_Emblem.ToString());
        }

        public Guild_Emblem() { }

        public string GetColor(int idx)
        {
            global::Model.Guild_Emblem find = _data.Find(o => o.Color_Idx == idx);
            // The index must exist in the table; with no match, find is null and reading
            // Color_Code throws. GetMark and GetBg follow the same rule.
            return find.Color_Code;
        }

        public string GetMark(int idx)
        {
            global::Model.Guild_Emblem find = _data.Find(o => o.Emblem_Idx == idx);
            return find.Emblem_Resouce;
        }

        public string GetBg(int idx)
        {
            global::Model.Guild_Emblem find = _data.Find(o => o.Bg_Idx == idx);
            return find.Bg_Resouce;
        }

        public int GetIndex(Model.Guild_Emblem input, eEmblemElement type)
        {
            int result = 0;
            // Any element type other than bg, mark or color leaves result at 0.
            if (type == eEmblemElement.bg)
                result = input.Bg_Idx;
            else if (type == eEmblemElement.mark)
                result = input.Emblem_Idx;
            else if (type == eEmblemElement.color)
                result = input.Color_Idx;

            return result;
        }

        public List<Model.Guild_Emblem> GetList()
        {
            // Hands out the list itself, so any change a caller makes is seen by later lookups.
            return _data;
        }
    }
}
