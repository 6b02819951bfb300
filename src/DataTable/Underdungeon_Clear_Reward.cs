/*
 * Loads the underdungeon clear reward rows and hands out all rows for a stage index. Set reloads
 * on every call, with no loaded check.
 */
using Model;
using System.Collections.Generic;

using ZeroFormatter;
namespace DataTable
{
    public class Underdungeon_Clear_Reward : IDataTable
    {
        List<Model.Underdungeon_Clear_Reward> _data = new List<Model.Underdungeon_Clear_Reward>();


        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            var loader = new ZeroFormatterLoader<Model.Underdungeon_Clear_Reward, Model.Underdungeon_Clear_RewardList>();
            _data = loader.Deserialize(eTableDataName.Underdungeon_Clear_Reward.ToString());
        }

        /// <summary>
        /// The result is a new list in table order, empty for an unknown stage.
        /// </summary>
        public List<Model.Underdungeon_Clear_Reward> GetTables(int stageIdx)
        {
            return _data.FindAll(obj => obj.Stage_Idx == stageIdx);
        }

    }
    
}
