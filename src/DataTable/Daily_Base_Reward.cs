/*
 * Loads the daily reward table and returns the rows that belong to the tower main battle mode
 * group.
 */
using Model;
using System.Collections.Generic;

namespace DataTable
{
    public class Daily_Base_Reward : IDataTable
    {
        private List<Model.Daily_Base_Reward> _data = new List<Model.Daily_Base_Reward>();

        public Daily_Base_Reward() { }

        /// <summary>
        /// Reset Table Data.
        /// </summary>
        public void Reset()
        {
            _data.Clear();
            Set();
        }

        /// <summary>
        /// Set Table Data
        /// </summary>
        public void Set()
        {
            // Unlike most tables here, Set has no row-count guard, so every call reloads and
            // replaces _data.
            var zeroReader = new ZeroFormatterLoader<Model.Daily_Base_Reward, Model.Daily_Base_RewardList>();

            _data = zeroReader.Deserialize(eTableDataName.Daily_Base_Reward.ToString());
        }

        public List<Model.Daily_Base_Reward> GetTowerList()
        {
            // Filters on Battle_Mode_Group_Idx against tower main; returns an empty list when
            // nothing matches.
            return _data.FindAll(o => o.Battle_Mode_Group_Idx == (int)eBattleModeType.Daily_Dungeon_Tower_Main);
        }
    }
}
