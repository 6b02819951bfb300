/*
 * Loads the underdungeon enemy rows and registers each one with the shared StageEnemy table as an
 * Undermaze_Main stage entry. The raw rows are kept for lookup by stage index.
 */
using Model;
using System.Collections.Generic;

using ZeroFormatter;
namespace DataTable
{
    public class Underdungeon_Enemy : IDataTable
    {
        List<Model.Underdungeon_Enemy> _data = new List<Model.Underdungeon_Enemy>();
        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            var loader = new ZeroFormatterLoader<Model.Underdungeon_Enemy, Model.Underdungeon_EnemyList>();
            _data = loader.Deserialize(eTableDataName.Underdungeon_Enemy.ToString());

            // Each Set call reloads the rows and passes every one of them to
            // OtherDungeonEmemyAddToStageEnemy again.
            _data.ForEach(obj => {
                DataForm.StageEnemy data = new DataForm.StageEnemy();

                data.Stage_Idx = obj.Stage_Idx;                 // 스테이지 인덱스 - 몬스터 스테이지 조합으로 유니크 하다
                data.Battle_Mode_Type_Idx = eBattleModeType.Undermaze_Main;          // 전투 모드
                data.MosterGroupIdxList = DataForm.MosterGroupIdx.UnderDungeonParse(obj);   // 몬스터 그룹 인덱스가 몇개 있을지 모른다                

                GameData.GetTable<StageEnemy>().OtherDungeonEmemyAddToStageEnemy(data);
            });
        }

        /// <summary>
        /// Returns the first row with that Stage_Idx. A stage spread over several rows yields only
        /// its first row.
        /// </summary>
        public Model.Underdungeon_Enemy GetTable(int idx)
        {
            return _data.Find(obj => obj.Stage_Idx == idx);
        }
    }
}
