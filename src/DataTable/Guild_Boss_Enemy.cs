/*
 * Loads the Guild_Boss_Enemy table and registers each row with the shared StageEnemy table as a
 * guild boss stage, so the common stage-enemy lookup also covers guild boss stages. GetTable then
 * finds a loaded row by stage index.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Guild_Boss_Enemy : IDataTable
    {
        private List<Model.Guild_Boss_Enemy> _data = new List<Model.Guild_Boss_Enemy>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            // This Set has no already-loaded check, so each call reloads the table and hands every
            // row to StageEnemy again.
            ZeroFormatterLoader<Model.Guild_Boss_Enemy, Guild_Boss_EnemyList> loader = new ZeroFormatterLoader<Model.Guild_Boss_Enemy, Guild_Boss_EnemyList>();
            _data = loader.Deserialize(eTableDataName.Guild_Boss_Enemy.ToString());
            _data.ForEach(obj =>
            {
                // Each row becomes a StageEnemy entry keyed by its Stage_Idx, with the battle mode
                // fixed to Guild_BossBattle and the monster group indices taken from
                // GuildBossParse.
                var enemy = new DataForm.StageEnemy
                {
                    Stage_Idx = obj.Stage_Idx,
                    Battle_Mode_Type_Idx = eBattleModeType.Guild_BossBattle,
                    MosterGroupIdxList = DataForm.MosterGroupIdx.GuildBossParse(obj)
                };

                var table = GameData.GetTable<StageEnemy>();
                table.OtherDungeonEmemyAddToStageEnemy(enemy);
                
            });
        }
        public Model.Guild_Boss_Enemy GetTable(int idx)
        {
            // Looks up by Stage_Idx; returns null when no row matches.
            return _data.Find(obj => obj.Stage_Idx == idx);
        }
    }
}
