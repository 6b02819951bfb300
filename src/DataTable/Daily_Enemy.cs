/*
 * Loads daily enemy rows and parses each row's monster group indices through
 * MosterGroupIdx.Daily_EnemyParse. The result is stored by Daily_Idx, and a DataForm.StageEnemy
 * copy is also handed to the StageEnemy table so stage code can find these enemies.
 */
using Model;
using System.Collections.Generic;

namespace DataTable
{
    public class Daily_Enemy : IDataTable
    {
        private Dictionary<int, DataForm.Daily_Enemy> _data = new Dictionary<int, DataForm.Daily_Enemy>();

        public Daily_Enemy()
        {

        }

        /// <summary>
        /// Reset Table Data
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
            // There is no row-count guard; only Reset clears _data before loading again.
            var zeroReader = new ZeroFormatterLoader<Model.Daily_Enemy, Model.Daily_EnemyList>();
            // The returned list is ignored; the loop below reads the rows from the loader's
            // _Tables.
            zeroReader.Deserialize(eTableDataName.Daily_Enemy.ToString());

            for (int i = 0; i < zeroReader._Tables.Count; i++)
            {
                Model.Daily_Enemy table = zeroReader._Tables[i];
                DataForm.Daily_Enemy data = new DataForm.Daily_Enemy();
                data.Daily_Idx = table.Daily_Idx;

                data.MosterGroupIdxList = DataForm.MosterGroupIdx.Daily_EnemyParse(table);

                // Dictionary.Add throws on a repeated Daily_Idx, including a second Set call
                // without Reset.
                _data.Add(data.Daily_Idx, data);

                #region 다른 컨텐츠에서 Model.Daily_Enemy -> DataForm.StageEnemy 전환하여 추가
                DataForm.StageEnemy outData;
                outData = new DataForm.StageEnemy();
                outData.Stage_Idx = data.Daily_Idx;
                // Every row is tagged as Daily_Dungeon_Tower_Main, whatever mode the daily row
                // itself belongs to.
                outData.Battle_Mode_Type_Idx = eBattleModeType.Daily_Dungeon_Tower_Main;

                outData.MosterGroupIdxList = data.MosterGroupIdxList;
                // Stage index equals Daily_Idx here, matching the stage index the daily base table
                // gives its StageInfo rows.
                GameData.GetTable<StageEnemy>().OtherDungeonEmemyAddToStageEnemy(outData);
                #endregion 다른 컨텐츠에서 Model.Daily_Enemy -> DataForm.StageEnemy 전환하여 추가
            }
        }
    }
}
