/*
 * Keeps the player's scenario progress keyed by scenario index and copies each entry's state into
 * the main or sub scenario library table. Each public handler takes a server response string,
 * loads it with Parser.SetupData and then reads Parser's scenario clear list, so SetupData has to
 * come before any Parser getter. Whenever a row's state changes, the whole main or sub table is
 * re-scored for library sort order and notification flag. check_complete looks at the current
 * stage's linked sub and main scenarios and asks the server to save them when their conditions are
 * met.
 */
using DataForm;
using DataTable;
using Network;
using PacketModel;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QueryForm
{
    public class ScenarioInfo
    {
        /// <summary>
        /// Key is sc_idx. Each value is the latest MemberScenario received for that index, and its
        /// sc_type is what IsClearScenario compares against.
        /// </summary>
        private Dictionary<int, MemberScenario> _scenarios = new Dictionary<int, MemberScenario>();
        /// <summary>
        /// Set only after InitScenarioList returns, so an exception there, such as a duplicate
        /// sc_idx, leaves it false.
        /// </summary>
        private bool _initComplete;

        public bool _InitComplete { get { return _initComplete; } }

        public Dictionary<int, MemberScenario> _Scenarios { get { return _scenarios; } set { _scenarios = value; } }
        /// <summary>
        /// Full load: the cache is rebuilt from scratch rather than merged, unlike ScenarionSave
        /// and ScenarioReward.
        /// </summary>
        public void LibaryInfo(string data)
        {
            Parser.SetupData(data);

            // 시나리오 라이브러리 캐싱
            InitScenarioList();
            _initComplete = true;
        }

        public void ScenarionSave(string data)
        {
            Parser.SetupData(data);

            // 시나리오 라이브러리 캐싱
            UpdateScenarioList();
        }

        public void ScenarioReward(string data)
        {
            Parser.SetupData(data);
            // Member info and reward items are refreshed from the same parsed response before the
            // scenario entries are merged.
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
            UpdateScenarioList();
        }

        public void ScenarioClear(string data)
        {
            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            Parser.GetScenarioClearList().Clear();

            // 시나리오 초기화
            _Scenarios.Clear();
            // The quest table is reset in the same step as the scenario cache and library states.
            DataTable.Quest_Base tableQuest = GameData.GetTable<DataTable.Quest_Base>();
            tableQuest.Reset();
            // Library rows go back to the non state so sort order and alerts follow the wipe.
            Dictionary<int, DataForm.Scenario_Library_Main_List> mainDic = GameData.GetTable<DataTable.Scenario_Library_Main_List>().GetDic();
            if (mainDic != null)
                foreach (var pair in mainDic)
                    pair.Value.state = eScenarioState.non;
            Dictionary<int, DataForm.Scenario_Library_Sub_List> subDic = GameData.GetTable<DataTable.Scenario_Library_Sub_List>().GetDic();
            if (subDic != null)
                foreach (var pair in subDic)
                    pair.Value.state = eScenarioState.non;
            // Casts 0 through 5 to eScenarioType, but UpdateScenario_Value acts only on main and
            // sub. With every row just set to non, each gets FOURTH and no notification.
            for (int i = 0; i < 6; ++i)
                UpdateScenario_Value((eScenarioType)i);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if Parser's list holds the same sc_idx twice.
        /// Indices missing from the matching library table are still cached but change no row.
        /// </summary>
        private void InitScenarioList()
        {
            _Scenarios.Clear();
            Parser.GetScenarioClearList().ForEach(obj =>
            {
                _scenarios.Add(obj.sc_idx, obj);
                DataForm.Scenario_List scenario = null;
                // IsMainScenario picks the table for the row. sc_type is cast straight to
                // eScenarioState, so the server's numbers have to line up with that enum's values.
                if (DataForm.Scenario_List.IsMainScenario(obj.sc_idx))
                {
                    DataTable.Scenario_Library_Main_List tableScenarioLibaryMain = GameData.GetTable<DataTable.Scenario_Library_Main_List>();
                    scenario = tableScenarioLibaryMain.GetData(obj.sc_idx);
                    if (scenario != null)
                    {
                        scenario.state = (eScenarioState)obj.sc_type;
                        // Re-scores every row of the table, not just this one, so each matched
                        // entry triggers a full rescan.
                        UpdateScenario_Value(eScenarioType.main);
                    }
                }
                else
                {
                    DataTable.Scenario_Library_Sub_List tableScenarioLibarySub = GameData.GetTable<DataTable.Scenario_Library_Sub_List>();
                    scenario = tableScenarioLibarySub.GetData(obj.sc_idx);
                    if (scenario != null)
                    {
                        scenario.state = (eScenarioState)obj.sc_type;
                        UpdateScenario_Value(eScenarioType.sub);
                    }
                }
            });
        }

        /// <summary>
        /// Upsert: an existing sc_idx is overwritten with the new object, a new one is added, and
        /// cached entries absent from the response stay as they are.
        /// </summary>
        private void UpdateScenarioList()
        {

            Parser.GetScenarioClearList().ForEach(obj =>
            {
                
                MemberScenario outClearScenario = null;
                var isFind = _scenarios.TryGetValue(obj.sc_idx, out outClearScenario);
                if (isFind)
                {
                    _scenarios[obj.sc_idx] = obj;
                }
                else
                {
                    _scenarios.Add(obj.sc_idx, obj);
                }


                DataForm.Scenario_List scenario = null;
                if (DataForm.Scenario_List.IsMainScenario(obj.sc_idx))
                {
                    DataTable.Scenario_Library_Main_List tableScenarioLibaryMain = GameData.GetTable<DataTable.Scenario_Library_Main_List>();
                    scenario = tableScenarioLibaryMain.GetData(obj.sc_idx);
                    if (scenario != null)
                    {
                        scenario.state = (eScenarioState)obj.sc_type;
                        UpdateScenario_Value(eScenarioType.main);
                    }
                }
                else
                {
                    DataTable.Scenario_Library_Sub_List tableScenarioLibarySub = GameData.GetTable<DataTable.Scenario_Library_Sub_List>();
                    scenario = tableScenarioLibarySub.GetData(obj.sc_idx);
                    if (scenario != null)
                    {
                        scenario.state = (eScenarioState)obj.sc_type;
                        UpdateScenario_Value(eScenarioType.sub);
                    }
                }
            });
        }

        /// <summary>
        /// Derives librarySort and IsNoti for every row of one table from its current state. Any
        /// type other than main or sub does nothing. Example: a row in state view gets FIRST and
        /// IsNoti true.
        /// </summary>
        private void UpdateScenario_Value(eScenarioType eType)
        {
            if (eType == eScenarioType.main)
            {
                DataTable.Scenario_Library_Main_List tableScenarioLibaryMain = GameData.GetTable<DataTable.Scenario_Library_Main_List>();
                Dictionary<int, DataForm.Scenario_Library_Main_List> dictionary = tableScenarioLibaryMain.GetDic();
                if (dictionary != null)
                {
                    foreach (var pair in dictionary)
                    {
                        pair.Value.librarySort = GetSortLevel(pair.Value.state);
                        pair.Value.IsNoti = IsNoti(pair.Value.state);
                    }
                }
            }
            else if (eType == eScenarioType.sub)
            {
                DataTable.Scenario_Library_Sub_List tableScenarioLibarySub = GameData.GetTable<DataTable.Scenario_Library_Sub_List>();
                Dictionary<int, DataForm.Scenario_Library_Sub_List> dictionary = tableScenarioLibarySub.GetDic();
                if (dictionary != null)
                {
                    foreach (var pair in dictionary)
                    {
                        pair.Value.librarySort = GetSortLevel(pair.Value.state);
                        pair.Value.IsNoti = IsNoti(pair.Value.state);
                    }
                }
            }
        }

        /// <summary>
        /// Maps each state to a display order: view gives FIRST, complete gives SCEOND, reward
        /// gives THIRD, and non or any unlisted value gives FOURTH.
        /// </summary>
        private eLibrarySort GetSortLevel(eScenarioState state)
        {
            eLibrarySort result = eLibrarySort.FOURTH;
            switch (state)
            {
                case eScenarioState.non:
                    result = eLibrarySort.FOURTH;
                    break;
                case eScenarioState.complete:
                    result = eLibrarySort.SCEOND;
                    break;
                case eScenarioState.view:
                    result = eLibrarySort.FIRST;
                    break;
                case eScenarioState.reward:
                    result = eLibrarySort.THIRD;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Only view and complete raise the notification flag. reward and non do not.
        /// </summary>
        private bool IsNoti(eScenarioState state)
        {
            switch (state)
            {
                case eScenarioState.view:
                case eScenarioState.complete:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when the index is cached and its sc_type is at least Type. Example: cached sc_type
        /// 1 passes Type 1 but fails Type 2, the level check_complete_mainScenario asks for.
        /// </summary>
        public bool IsClearScenario(int Idx, int Type)
        {
            MemberScenario memberScenario = null;
            var isFind = _scenarios.TryGetValue(Idx, out memberScenario);
            return isFind && memberScenario.sc_type >= Type;
        }

        /// <summary>
        /// Runs the sub check, then the main check, and returns true whatever either one found.
        /// </summary>
        public bool check_complete()
        {
            check_complete_subScenario();
            check_complete_mainScenario();
            return true;
        }

        /// <summary>
        /// Saves the current stage's sub scenario with type 1 once every required hero slot is
        /// covered. Returns false when the stage has no sub scenario row, or when the row is
        /// already cached at type 1 or higher.
        /// </summary>
        private bool check_complete_subScenario()
        {
            DataForm.StageInfo stageData = GameData.GetTable<DataTable.StageInfo>().GetData(GameData._currentStageIdx);
            DataForm.Scenario_Library_Sub_List scenariosubList = GameData.GetTable<DataTable.Scenario_Library_Sub_List>().GetData(stageData.SubScenario_Idx);
            if (scenariosubList == null)
            {
                return false;
            }

            if (IsClearScenario(stageData.SubScenario_Idx, 1))
            {
                return false;
            }
            // One flag per Require_Hero field. A field of 0 needs no hero, and any other value is
            // met when some unit's _UnitName cast to int equals it. Example: requirements 0, 5, 0
            // are met when a unit has name value 5. Flags are set only inside the loop, so with no
            // units nothing is saved even if all three are 0.
            bool[] IsExistUnit = new bool[3];

            SingletonScene<UnitManager>.Instance._Units.ForEach(obj => 
            {
                if (scenariosubList.Require_Hero_1 == (int)obj._UnitName || scenariosubList.Require_Hero_1 == 0)
                {
                    IsExistUnit[0] = true;
                }
                if (scenariosubList.Require_Hero_2 == (int)obj._UnitName || scenariosubList.Require_Hero_2 == 0)
                {
                    IsExistUnit[1] = true;
                }
                if (scenariosubList.Require_Hero_3 == (int)obj._UnitName || scenariosubList.Require_Hero_3 == 0)
                {
                    IsExistUnit[2] = true;
                }
            });

            if (IsExistUnit[0] == true && IsExistUnit[1] == true && IsExistUnit[2] == true)
            {
                // The callback ignores the result, and this method does not touch the local cache.
                ServerControl._RealServer.ScenarioSave(stageData.SubScenario_Idx, 1, (result) => {; });
            }
            return true;
        }

        /// <summary>
        /// Saves the current stage's main scenario with type 2 whenever its row exists and it is
        /// not already cached at type 2 or higher. There is no hero condition here.
        /// </summary>
        private bool check_complete_mainScenario()
        {
            DataForm.StageInfo stageData = GameData.GetTable<DataTable.StageInfo>().GetData(GameData._currentStageIdx);
            DataForm.Scenario_Library_Main_List scenariomainList = GameData.GetTable<DataTable.Scenario_Library_Main_List>().GetData(stageData.MainScenario_Idx);
            if (scenariomainList == null)
            {
                return false;
            }

            if (IsClearScenario(stageData.MainScenario_Idx, 2))
            {
                return false;
            }

            ServerControl._RealServer.ScenarioSave(stageData.MainScenario_Idx, 2, (result) => {; });
            return true;
        }
    }
}
