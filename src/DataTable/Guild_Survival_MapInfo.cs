/*
 * Loads the guild survival map table. Each map is turned into a StageInfo under the Survival_Main
 * mode and registered with the shared stage table. The raw rows are kept in a dictionary keyed by
 * Guild_Map_Index. Set runs only while the dictionary is empty; Reset clears it and reloads, which
 * also registers the stages with the stage table again.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Guild_Survival_MapInfo : IDataTable
    {        
        private Dictionary<int, global::Model.Guild_Survival_MapInfo> _data = new Dictionary<int, global::Model.Guild_Survival_MapInfo>();

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Guild_Survival_MapInfo, global::Model.Guild_Survival_MapInfoList> loder = new ZeroFormatterLoader<global::Model.Guild_Survival_MapInfo, global::Model.Guild_Survival_MapInfoList>();

            var _table = loder.Deserialize(eTableDataName.Guild_Survival_MapInfo.ToString());


            // Dictionary.Add throws on a repeated Guild_Map_Index, and by then the rows before the
            // duplicate are already registered as stages.
            _table.ForEach(obj =>
            {
                var stageInfo = new DataForm.StageInfo()
                {
                    Stage_Type_Idx = (eStage_Type)obj.Stage_Type_Idx,
                    Battle_Mode_Type_Idx = eBattleModeType.Survival_Main,
                    Stage_Idx = obj.Guild_Map_Index,
                    Stage_Time = obj.Play_Time,
                    MapBundleName = obj.Guild_Map_Bundle_Name,
                    Stage_Map_Resource_Num = obj.Guild_Map_Resource,
                    BGResource = obj.Guild_BG_Resource,
                    BGBundleName = obj.Guild_Bg_Bundle_Name,
                    Stage_Bgm_Idx = obj.Guild_Map_BGM,
                };

                // The StageInfo table must be reachable through GameData when this runs.
                GameData.GetTable<DataTable.StageInfo>().OtherContentAddToStageInfo(stageInfo);

                _data.Add(obj.Guild_Map_Index, obj);
            });
        }

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        /// <summary>
        /// Returns the map index of the first value the dictionary enumerates, with no random
        /// choice made here, or 0 when the table is empty.
        /// </summary>
        public int FindRandomStageIdx()
        {
            foreach (var item in _data.Values)
            {
                return item.Guild_Map_Index;
            }

            return 0;
        }
    }
}
