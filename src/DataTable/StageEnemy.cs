/*
 * Builds a per-stage enemy lookup from the stage enemy table, turning each row into a form that
 * holds the stage, its battle mode and its monster group indexes. Other content can add entries
 * for stages the table lacks. Set loads once, and Reset clears and reloads from the table, which
 * drops any entries added from outside.
 */
using System.Collections.Generic;
using Model;
using DataForm;

namespace DataTable
{
    public class StageEnemy:IDataTable
    {
        Dictionary<int, DataForm.StageEnemy> _data = new Dictionary<int, DataForm.StageEnemy>();


        public StageEnemy()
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

            ZeroFormatterLoader<Model.Stage_Enemy, Model.Stage_EnemyList> localFormzer
                = new ZeroFormatterLoader<Model.Stage_Enemy, Model.Stage_EnemyList>();

            localFormzer.Deserialize(eTableDataName.Stage_Enemy.ToString());

            for (int i = 0; i < localFormzer._Tables.Count; i++)
            {
                Model.Stage_Enemy model = localFormzer._Tables[i];

                // The integer battle mode column is cast to eBattleModeType.
                DataForm.StageEnemy data = new DataForm.StageEnemy()
                {
                    Stage_Idx = model.Stage_Idx,
                    Battle_Mode_Type_Idx = (eBattleModeType)model.Battle_Mode_Type_Idx
                };

                // The monster group index list is derived from the whole row by
                // MosterGroupIdx.Stage_EnemyParse.
                data.MosterGroupIdxList = MosterGroupIdx.Stage_EnemyParse(model);
                _data.Add(data.Stage_Idx, data);
            }
        }

        public void OtherDungeonEmemyAddToStageEnemy(DataForm.StageEnemy info)
        {
            // The first entry for a stage wins; a later one with the same Stage_Idx is silently
            // ignored.
            if (!_data.ContainsKey(info.Stage_Idx))
            {
                _data.Add(info.Stage_Idx, info);
            }
        }

        public DataForm.StageEnemy GetData(int stage_idx)
        {
            // Returns null, not an empty form, for an unknown stage.
            if (!_data.ContainsKey(stage_idx))
                return null;

            return _data[stage_idx]; 
        }
    }
}
