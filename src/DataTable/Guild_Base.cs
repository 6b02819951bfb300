/*
 * Loads the Guild_Base table once and serves it whole or finds a row by guild level.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Guild_Base : IDataTable
    {
        private List<Model.Guild_Base> _data = new List<Model.Guild_Base>();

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
            
            ZeroFormatterLoader<Model.Guild_Base,Guild_BaseList> loader = new ZeroFormatterLoader<Model.Guild_Base,Guild_BaseList>();
            _data = loader.Deserialize(eTableDataName.Guild_Base.ToString());
        }

        public List<Model.Guild_Base> GetData()
        {
            return _data;
        }
        public Model.Guild_Base GetData(int level)
        {
            // Searches by Guild_Level rather than by position; returns null for an absent level
            // and the first match on duplicates.
            return _data.Find(o => o.Guild_Level == level);
        }
    }
}
