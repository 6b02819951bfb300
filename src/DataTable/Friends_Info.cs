/*
 * Loads friend-related settings as name/value rows and returns the integer value for a setting
 * name.
 */
using System;
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Friends_Info : IDataTable
    {
        private List<Model.Friends_Info> _data = new List<Model.Friends_Info>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            ZeroFormatterLoader<Model.Friends_Info, Model.Friends_InfoList> loader = new ZeroFormatterLoader<Model.Friends_Info, Model.Friends_InfoList>();
            // Set has no loaded check, so each call replaces the list with a freshly read one.
            _data = loader.Deserialize(eTableDataName.Friends_Info.ToString());
        }

        public int FindValue(string key)
        {
            foreach (var value in _data)
            {
                // The first row whose name matches exactly wins; an unknown name returns 0.
                if (value.Value_Name.Equals(key)) return value.Value_Int;
            }

            return 0;
        }
    }
}
