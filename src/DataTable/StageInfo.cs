/*
 * Loads the stage base table into a dictionary of stage forms keyed by Stage_Idx and answers
 * navigation questions over it: a stage's predecessor and successor, the stages of an area, the
 * ordered areas of a battle mode, and the first or last stage of an area. Most queries build on
 * GetDataList and GetAreaSortedList, which scan the whole dictionary on each call. Set loads once;
 * Reset clears and reloads from the table, which drops stages added by OtherContentAddToStageInfo.
 * GetData never returns null, while GetHeroStage, GetFirstAreaInStage and GetNextHeroDungeon
 * return null when nothing matches.
 */
using DataForm;
using DataTable;
using Model;
using System.Collections.Generic;
using System.Linq;


namespace DataTable
{
    public class StageInfo : IDataTable
    {
        Dictionary<int, DataForm.StageInfo> _data = new Dictionary<int, DataForm.StageInfo>();

        public StageInfo()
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

            ZeroFormatterLoader<Model.Stage_Base_Info, Model.Stage_Base_InfoList> localFormzer
                = new ZeroFormatterLoader<Model.Stage_Base_Info, Model.Stage_Base_InfoList>();
            localFormzer.Deserialize(eTableDataName.Stage_Base_Info.ToString());

            for (int i = 0; i < localFormzer._Tables.Count; i++)
            {
                Model.Stage_Base_Info model = localFormzer._Tables[i];

                // TableIdx records the row's position in the loaded table; the other fields are
                // copied from the row, with the integer type columns cast to their enums.
                DataForm.StageInfo data = new DataForm.StageInfo()
                {
                    TableIdx = i,

                    Stage_Type_Idx = (eStage_Type)model.Stage_Type_Idx,
                    Battle_Mode_Type_Idx = (eBattleModeType)model.Battle_Mode_Type_Idx,
                    Before_Stage = model.Before_Stage,
                    Stage_Idx = model.Stage_Idx,
                    Area_Idx = model.Area_Idx,
                    Area_Stage_Monser_Idx = model.Area_Stage_Monser_Idx,

                    Stage_Frame_Resource = model.Stage_Frame_Resource,

                    Stage_Time = model.Stage_Time,
                    Play_Token_Cost = model.Play_Token_Cost,
                    Play_Fail_Token_Cost = model.Play_Fail_Token_Cost,
                    Play_Time_Star3 = model.Play_Time_Star3,
                    Play_Time_Star2 =model.Play_Time_Star2,
                    Stage_Map_Resource_Num =model.Stage_Map_Resource_Num,
                    Stage_Title_Name_Idx = model.Stage_Title_Name_Idx,
                    Stage_Description_Idx = model.Stage_Description_Idx,
                    Area_Front_Idx = model.Area_Front_Idx,
                    Area_Stage_Idx =model.Area_Stage_Idx,
                    
                    Stage_Bgm_Idx = model.Stage_Bgm_Idx,
                    Next_Stage =model.Stage_Next,
                    Escort_Npc = model.Escort_Npc,

                    StageEnemyBuffIdx = model.Stage_Enemy_Buff,

                    Clear_Type_Idx1 = (eClearType)model.Clear_Type_Idx1,
                    Clear_Type_StarVal1 = model.Clear_Type_StarVal1,
                    Clear_Type_Idx2 = (eClearType)model.Clear_Type_Idx2,
                    Clear_Type_StarVal2 = model.Clear_Type_StarVal2,
                    Clear_Type_Idx3 = (eClearType)model.Clear_Type_Idx3,
                    Clear_Type_StarVal3 = model.Clear_Type_StarVal3,
                    Recommend_Combatpw = model.Recommend_Combatpw,
                    Element = model.Element,
                    Hero_Entry_Num = model.Hero_Entry_Num,

                    Story_Hero_Idx = model.Story_Hero_Idx,
                    Not_Entry_Hero_Idx = model.Not_Entry_Hero_Idx,


                    Screen_Weather_Idx = model.Screen_Weather_Idx,
                    Screen_Weather_Eff_Start_Wave = model.Screen_Weather_Eff_Start_Wave,

                    MainScenario_Idx = model.MainScenario_Idx,
                    SubScenario_Idx = model.SubScenario_Idx,


                    MapBundleName = model.Map_Bundle_Name,
                    BGBundleName = model.Bg_Bundle_Name,
                    BGResource = model.BG_Resource,
                    Recommend_Level = model.Recommend_Level,


                };
                // Runs after the initializer, so the form is fully filled before its strings are
                // prepared.
                data.SetLocalizeString();
                // Dictionary.Add throws if the table has two rows with the same Stage_Idx.
                _data.Add(data.Stage_Idx, data);
            }
        }

        public void OtherContentAddToStageInfo(DataForm.StageInfo info)
        {
            // Only a stage not already present is localized and added; an existing entry is kept
            // and the new info is ignored.
            if (!_data.ContainsKey(info.Stage_Idx))
            {
                info.SetLocalizeString();
                _data.Add(info.Stage_Idx, info);
            }
        }

        public DataForm.StageInfo GetData(int stageIndex)
        {
            DataForm.StageInfo stageInfo;
            // An unknown index yields a new empty StageInfo instead of null, so callers can read
            // its fields without a null check.
            if (_data.TryGetValue(stageIndex, out stageInfo))
            {
                return stageInfo;
            }
            else
            {
                return new DataForm.StageInfo();
            }
        }

        public DataForm.StageInfo GetPreviousStage(int stageIndex)
        {
            DataForm.StageInfo info = GetData(stageIndex);

            // A Stage_Idx of 0 is taken to mean no stage was found, and then an empty form is
            // returned instead of looking up Before_Stage.
            if (info.Stage_Idx != 0)
            {
                return GetData(info.Before_Stage);
            }
            else
            {
                return new DataForm.StageInfo();
            }
        }

        public DataForm.StageInfo GetHeroStage(int areaIndex, int frontAreaIndex, int PrevAreaIndex)
        {
            List<DataForm.StageInfo> heroList = GetDataList(areaIndex);

            // List.Find returns null when no hero-dungeon stage in the area matches both the front
            // index and the area stage index.
            return heroList.Find(info =>
            {
                return info.Stage_Type_Idx == eStage_Type.Single_HeroDungeon &&
                   info.Area_Front_Idx == frontAreaIndex && info.Area_Stage_Idx == PrevAreaIndex;
            });
        }

        public List<DataForm.StageInfo> GetDataList(int areaIndex)
        {
            List<DataForm.StageInfo> list = new List<DataForm.StageInfo>();
            // ElementAt walks the dictionary by position, so results follow its enumeration order,
            // not stage order.
            for (int i = 0; i < _data.Count; i++)
            {
                KeyValuePair<int, DataForm.StageInfo> info = _data.ElementAt(i);
                if (info.Value.Area_Idx == areaIndex)
                {
                    list.Add(info.Value);
                }
            }

            return list;
        }


     

        /// <summary>
        /// Collects each distinct Area_Idx used by stages of the given battle mode and sorts them
        /// ascending; for stages in areas 5, 2, 5 and 1 it returns 1, 2, 5.
        /// </summary>
        public List<int> GetAreaSortedList(eBattleModeType modeType)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < _data.Count; i++)
            {
                KeyValuePair<int, DataForm.StageInfo> info = _data.ElementAt(i);

                if (info.Value.Battle_Mode_Type_Idx == modeType)
                    if (!list.Contains(info.Value.Area_Idx))
                        list.Add(info.Value.Area_Idx);
            }

            list.Sort((x, y) => x.CompareTo(y));
            return list;
        }

        /// <summary>
        /// Returns a new list with every stored form, including those added by
        /// OtherContentAddToStageInfo.
        /// </summary>
        public List<DataForm.StageInfo> GetAll()
        {
            List<DataForm.StageInfo> list = new List<DataForm.StageInfo>();
            for (int i = 0; i < _data.Count; i++)
            {
                KeyValuePair<int, DataForm.StageInfo> info = _data.ElementAt(i);

                list.Add(info.Value);

                
            }
            return list;
        }


        /// <summary>
        /// Returns the largest area of the mode; an empty list gives 0.
        /// </summary>
        public int GetLastArea(eBattleModeType modeType)
        {
            List<int> list = GetAreaSortedList(modeType);
            int result = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] > result)
                    result = list[i];
            }
            return result;
        }
        /// <summary>
        /// With areas 1, 2 and 5 for the mode, area 2 gives 5, the last area 5 gives itself, and an
        /// area not in the list gives 0.
        /// </summary>
        public int GetNextArea(int areaIdx, eBattleModeType modeType)
        {
            List<int> list = GetAreaSortedList(modeType);
            int result = 0;

            // This early return for the last area keeps list[i + 1] below from reading past the
            // end.
            if (GetLastArea(modeType) == areaIdx)
                return areaIdx;


            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == areaIdx)
                    result = list[i + 1];
            }
            
            return result;
        }

        /// <summary>
        /// Returns the highest Stage_Idx among the area's stages, or 0 for an area with none.
        /// </summary>
        public int GetLastAreaInStage(int areaIdx)
        {
            List<DataForm.StageInfo> list = GetDataList(areaIdx);

            int lastStageIdx = 0;

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Stage_Idx > lastStageIdx)
                    lastStageIdx = list[i].Stage_Idx;
            }

            return lastStageIdx;
        }
        /// <summary>
        /// Picks the stage whose Area_Stage_Idx is 1, the first one found in dictionary order, or
        /// null if the area has none.
        /// </summary>
        public DataForm.StageInfo GetFirstAreaInStage(int areaIdx)
        {
            List<DataForm.StageInfo> list = GetDataList(areaIdx);

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Area_Stage_Idx == 1)
                    return list[i];
            }

            return null;
        }




        /// <summary>
        /// Chains two lookups; because GetData never returns null, an unknown current stage does
        /// not throw, and the second lookup uses the Next_Stage of the empty form.
        /// </summary>
        public DataForm.StageInfo GetNextStage(int currentStage)
        {
            return GetData(GetData(currentStage).Next_Stage);
        }

        /// <summary>
        /// Searches backward: returns the hero-dungeon-book stage in the area whose Next_Stage is
        /// stageIdx, that is, the stage leading to it, or null.
        /// </summary>
        public DataForm.StageInfo GetNextHeroDungeon(int area, int stageIdx)
        {
            List<DataForm.StageInfo> list = GetDataList(area);

            foreach (DataForm.StageInfo item in list)
            {
                if(item.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon_Book)
                {
                    if (item.Next_Stage == stageIdx)
                        return item;
                }
            }

            return null;
        }
        
    }
}
