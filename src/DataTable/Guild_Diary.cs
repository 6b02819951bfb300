/*
 * Loads the Guild_Diary table once and maps a diary index to that row's Guild_Diary_String.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Guild_Diary : IDataTable
    {
        private List<Model.Guild_Diary> _data = new List<Model.Guild_Diary>();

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
            
            ZeroFormatterLoader<Model.Guild_Diary, Guild_DiaryList> loader = new ZeroFormatterLoader<Model.Guild_Diary, Guild_DiaryList>();
            _data = loader.Deserialize(eTableDataName.Guild_Diary.ToString());
        }

        public string GetUIStringKey(int index)
        {
            // The Find result is dereferenced directly, so an index with no row throws
            // NullReferenceException rather than returning null.
            return _data.Find(o => o.Guild_Diary_Idx == index).Guild_Diary_String;
        }
    }
}
