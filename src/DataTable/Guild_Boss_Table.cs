/*
 * Loads the Guild_Boss_Table rows once, keeps each row, and also registers a DataForm.StageInfo
 * for every boss stage with the shared StageInfo table, so guild boss stages share the normal
 * stage lookup. The registered stage takes its map, background, time and music settings from the
 * row. Its star-time, clear-value and enemy-buff fields are zeroed. Queries find bosses by battle
 * index, or by day index and boss type, and convert between day order and day index.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Guild_Boss_Table : IDataTable
    {
        private List<Model.Guild_Boss_Table> _data = new List<Model.Guild_Boss_Table>();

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
            
            ZeroFormatterLoader<Model.Guild_Boss_Table, Guild_Boss_TableList> loader = new ZeroFormatterLoader<Model.Guild_Boss_Table, Guild_Boss_TableList>();

            // Loaded into a local list and added row by row, so that each row is stored and
            // registered in the same pass.
            var _saveData = loader.Deserialize(eTableDataName.Guild_Boss_Table.ToString());
            
            _saveData.ForEach(obj =>
            {
                _data.Add(obj);

                var otherContent = new DataForm.StageInfo();
                // Stage type is GuildBoss with battle mode Non, whatever the row holds.
                otherContent.Stage_Type_Idx = eStage_Type.GuildBoss;
                otherContent.Battle_Mode_Type_Idx = eBattleModeType.Non;
                otherContent.Stage_Idx = obj.Stage_Idx;
                otherContent.Stage_Time = obj.Stage_Time;
                otherContent.Play_Time_Star3 = 0f;
                otherContent.Play_Time_Star2 = 0f;
                otherContent.Clear_Type_StarVal3 = 0;
                otherContent.Clear_Type_StarVal2 = 0;
                otherContent.MapBundleName = obj.Map_Bundle_Name;
                otherContent.Stage_Map_Resource_Num = obj.Stage_Map_Resource;
                otherContent.BGResource = obj.BG_Resource;
                otherContent.BGBundleName = obj.Bg_Bundle_Name;
                otherContent.Stage_Bgm_Idx = obj.Stage_Bgm_Idx;
                otherContent.StageEnemyBuffIdx = 0;
                otherContent.StageEnemyBuffIdx2 = 0;
                otherContent.StageEnemyBuffLevel = 0;
                otherContent.StageEnemyBuffLevel2 = 0;

                var table = GameData.GetTable<StageInfo>();
                table.OtherContentAddToStageInfo(otherContent);
            });
        }

        public List<Model.Guild_Boss_Table> GetAll()
        {
            return _data;
        }

        public Model.Guild_Boss_Table GetBossByBattleIdx(int guildBossBattleIdx)
        {
            return _data.Find(obj => obj.Guild_Boss_Battle_Idx == guildBossBattleIdx);
        }

        /// <summary>
        /// 해당 요일에 첫번째 보스를 반환
        /// </summary>
        public Model.Guild_Boss_Table GetFirstBossByDay(int day)
        {
            // Find scans from the start, so the earliest row with this Day_Idx is returned,
            // whatever its Boss_Type; returns null when the day has no rows.
            return _data.Find(obj => obj.Day_Idx == day);
        }

        /// <summary>
        /// 해당 요일에 마지막 보스를 반환
        /// </summary>
        public Model.Guild_Boss_Table GetLastBossByDay(int day, int bossType)
        {
            // FindLast scans from the end, so the last row in table order with both this day and
            // this boss type is returned; returns null if there is none.
            return _data.FindLast(obj => obj.Day_Idx == day && obj.Boss_Type == bossType);
        }
        
        /// <summary>
        /// battleIdx로 반환하여 마지막 보스인지 확인
        /// </summary>
        public Model.Guild_Boss_Table GetLastBossByBattleIdx(int battleIdx, int bossType)
        {
            // A null result means no row has both this battle index and this boss type.
            return _data.FindLast(obj => obj.Guild_Boss_Battle_Idx == battleIdx && obj.Boss_Type == bossType);
        }

        public int DayOrderToDayIdx(int day_Order)
        {
            // The Find result is dereferenced directly, so a Day_Order with no row throws
            // NullReferenceException instead of returning a default.
            return _data.Find(obj => obj.Day_Order == day_Order).Day_Idx;
        }
        
        public int DayIdxTodayOrder(int dayIdx)
        {
            // Reverse of DayOrderToDayIdx, using the first row with this Day_Idx; an unknown index
            // throws NullReferenceException.
            return _data.Find(obj => obj.Day_Idx == dayIdx).Day_Order;
        }

        public int GetDayIdxByBattleIdx(int guildBossBattleIdx)
        {
            // Takes the day from the first row with this battle index; an unknown battle index
            // throws NullReferenceException.
            return _data.Find(obj => obj.Guild_Boss_Battle_Idx == guildBossBattleIdx).Day_Idx;
        }
    }
}
