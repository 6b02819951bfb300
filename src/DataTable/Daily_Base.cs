/*
 * Loads the daily dungeon table once. Each row is also converted into a DataForm.StageInfo and
 * handed to the StageInfo table, so daily stages can be looked up there by Daily_Idx. The other
 * methods search the rows by daily index, battle mode, group or weekday. GetMaxClearCount sums
 * clear limits across tower rows the player's level has opened. Set needs the StageInfo table to
 * be available from GameData when it runs.
 */
using DataForm;
using Model;
using System;
using System.Collections.Generic;

namespace DataTable
{
    public class Daily_Base : IDataTable
    {
        private List<Model.Daily_Base> _data = new List<Model.Daily_Base>();

        public Daily_Base()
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
            // Besides avoiding a second load, this guard keeps Set from handing the same rows to
            // the StageInfo table again unless Reset cleared _data first.
            if(_data.Count > 0)
            {
                return;
            }

            var zeroReader = new ZeroFormatterLoader<Model.Daily_Base, Model.Daily_BaseList>();
            _data = zeroReader.Deserialize(eTableDataName.Daily_Base.ToString());

#region Other Content 에서 추가된것
            for (int i = 0; i < _data.Count; i++)
            {
                Model.Daily_Base table = _data[i];

                DataForm.StageInfo data;
                data = new DataForm.StageInfo();
                data.Stage_Type_Idx = (eStage_Type)table.Stage_Type_Idx;
                data.Battle_Mode_Type_Idx = (eBattleModeType)table.Battle_Mode_Type_Idx;
                // Daily_Idx becomes the stage index, which is the key the stage table receives for
                // this row.
                data.Stage_Idx = table.Daily_Idx;
                
                data.Stage_Time = table.Daily_Play_Time;
                data.Play_Time_Star3 = table.Play_Result_Star3;
                data.Play_Time_Star2 = table.Play_Result_Star2;
                data.Clear_Type_Idx1 = (eClearType)table.Clear_Type_Idx1;
                data.Clear_Type_StarVal1 = table.Clear_Type_StarVal1;
                data.Clear_Type_Idx2 = (eClearType)table.Clear_Type_Idx2;
                data.Clear_Type_StarVal2 = table.Clear_Type_StarVal2;
                data.Clear_Type_Idx3 = (eClearType)table.Clear_Type_Idx3;
                data.Clear_Type_StarVal3 = table.Clear_Type_StarVal3;
                data.MapBundleName = table.Map_Bundle_Name;
                data.Stage_Map_Resource_Num = table.Daily_Map01;
                data.BGResource = table.BG_Resource;
                data.BGBundleName = table.Bg_Bundle_Name;
                data.Stage_Bgm_Idx = table.Stage_Bgm_Idx;
                data.Element = table.Element_Idx;
                // Each row is added as soon as it is converted, in table order.
                GameData.GetTable<StageInfo>().OtherContentAddToStageInfo(data);
            }
#endregion Other Content 에서 추가된것
        }

        /// <summary>
        /// Get Table Data
        /// </summary>
        /// <param name="index">Data Index</param>
        /// <returns>Table data</returns>
        public Model.Daily_Base FindToDailyIdx(int index)
        {
            return _data.Find(o => o.Daily_Idx == index);
        }

        public Model.Daily_Base FindToBattleModeTypeIdx(int battleModeTypeIndex)
        {
            return _data.Find(o => o.Battle_Mode_Type_Idx == battleModeTypeIndex);
        }

        public Model.Daily_Base FindToDayOfWeek(int week, int battleModeTypeIdx)
        {
            // Tower main mode ignores the weekday and returns the first row of that mode.
            if (battleModeTypeIdx == (int)eBattleModeType.Daily_Dungeon_Tower_Main)
            {
                return FindToBattleModeTypeIdx(battleModeTypeIdx);
            }
            // Other modes need both the mode and Day_Idx to match; null when no row does.
            return _data.Find(o => o.Battle_Mode_Type_Idx == battleModeTypeIdx && o.Day_Idx == week);
        }

        public List<Model.Daily_Base> FindToBattleModeTypeIdxs(int battleModeTypeIndex)
        {
            return _data.FindAll(o => o.Battle_Mode_Type_Idx == battleModeTypeIndex);
        }

        public List<Model.Daily_Base> GetTowerOfMarchList()
        {
            // Filters on Battle_Mode_Group_Idx, not on Battle_Mode_Type_Idx, so every row grouped
            // under tower main is included.
            return _data.FindAll(o => o.Battle_Mode_Group_Idx == (int)eBattleModeType.Daily_Dungeon_Tower_Main);
        }

        public List<Model.Daily_Base> GetDailyDungeonModeList()
        {
            List<Model.Daily_Base> _dailyInfoList = _data.FindAll(o => { 
                // Keeps rows whose mode is tower main, daily contents or team tower.
                if(o.Battle_Mode_Type_Idx == (int)eBattleModeType.Daily_Dungeon_Tower_Main  || 
                                o.Battle_Mode_Type_Idx == (int)eBattleModeType.Daily_Dungeon_Contents || 
                                o.Battle_Mode_Type_Idx == (int)eBattleModeType.Daily_Dungeon_TeamTower)
                        {
                            return true;
                        }
                        return false;
                    });
            // Sorts ascending by group index; List.Sort is not stable, so rows sharing a group
            // index may come back in any order.
            _dailyInfoList.Sort((x, y) => x.Battle_Mode_Group_Idx.CompareTo(y.Battle_Mode_Group_Idx));
            return _dailyInfoList;
        }
        
        public int GetMaxClearCount(Model.Daily_Base tableData)
        {
            // Outside the tower group, the row's own Daily_Max_Clear is the answer.
            int totalCount = tableData.Daily_Max_Clear;
            // For the tower group, the total is summed over every tower-group row whose
            // Daily_Open_TeamLv is at most the player's level. Rows opening at 10, 20 and 30 with
            // 3 clears each give 6 at level 25. The passed row counts only through that sum.
            if(tableData.Battle_Mode_Group_Idx == (int)eBattleModeType.Daily_Dungeon_Tower_Main)
            {
                totalCount = 0;
                _data.ForEach(o =>
                {
                    if (QueryData._HeroInfo._MemberInfo.level >= o.Daily_Open_TeamLv && o.Battle_Mode_Group_Idx == (int)eBattleModeType.Daily_Dungeon_Tower_Main)
                    {
                        totalCount += o.Daily_Max_Clear;
                    }
                });
            }
            return totalCount;
        }
    }
}
