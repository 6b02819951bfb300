/*
 * Loads the underdungeon cleanup reward rows and returns every row for a given stage. Each Set
 * call replaces the list with a fresh load.
 */
using Model;
using System.Collections.Generic;

using ZeroFormatter;

namespace DataTable
{
    public class Underdungeon_Cleanup_Reward : IDataTable
    {
        List<Model.Underdungeon_Cleanup_Reward> _data = new List<Model.Underdungeon_Cleanup_Reward>();


        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            var loader = new ZeroFormatterLoader<Model.Underdungeon_Cleanup_Reward, Model.Underdungeon_Cleanup_RewardList>();
            _data = loader.Deserialize(eTableDataName.Underdungeon_Cleanup_Reward.ToString());
        }

        /// <summary>
        /// FindAll returns a new list, which is empty when the stage has no rows.
        /// </summary>
        public List<Model.Underdungeon_Cleanup_Reward> GetTables(int stageIdx)
        {
            return _data.FindAll(obj => obj.Stage_Idx == stageIdx);
        }

    }

}
