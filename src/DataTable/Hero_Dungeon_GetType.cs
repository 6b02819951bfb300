/*
 * Maps a hero index to its dungeon get-type row, using a dictionary that Set builds. Lookups
 * return null for heroes that are not in the table.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Hero_Dungeon_GetType : IDataTable
    {
        private Dictionary<int, global::Model.Hero_Dungeon_GetType> _data = new Dictionary<int, global::Model.Hero_Dungeon_GetType>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        /// <summary>
        /// Set has no loaded-guard, so it must run only on an empty dictionary; Reset ensures this
        /// by clearing first, and otherwise Add throws on keys already present.
        /// </summary>
        public void Set()
        {
            ZeroFormatterLoader<global::Model.Hero_Dungeon_GetType, global::Model.Hero_Dungeon_GetTypeList> loder = new ZeroFormatterLoader<global::Model.Hero_Dungeon_GetType, global::Model.Hero_Dungeon_GetTypeList>();

            var item = loder.Deserialize(eTableDataName.Hero_Dungeon_GetType.ToString());

            item.ForEach(obj =>
            {
                _data.Add(obj.Hero_Idx, obj);
            });

        }

        public global::Model.Hero_Dungeon_GetType FindHeroGetTypeInfo(int heroIdx)
        {
            // A hero index that is not in the dictionary returns null instead of throwing.
            if (_data.ContainsKey(heroIdx))
                return _data[heroIdx];

            return null;
        }
    }
}
