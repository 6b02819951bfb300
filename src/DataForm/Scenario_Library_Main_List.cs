/*
 * Library scenario entry that adds begin, in-game, wave and end scenario indices to a scenario
 * list row, and fills itself by copying a table row.
 */
namespace DataForm
{
    public class Scenario_Library_Main_List : Scenario_List
    {

        public int Begin_Scenario;
        public int Game_Scenario;
        public int Game_Scenario_Wave;
        public int End_Scenario;


        /// <summary>
        /// Fetches the table row for scenarioIdx and copies its fields onto this instance, so the
        /// caller's object is updated in place rather than replaced.
        /// </summary>
        public void SetData(int scenarioIdx)
        {
            DataTable.Scenario_Library_Main_List table = GameData.GetTable<DataTable.Scenario_Library_Main_List>();
            Scenario_Library_Main_List model = table.GetData(scenarioIdx);
            ViewIdx = model.ViewIdx;
            Begin_Scenario = model.Begin_Scenario;
            End_Scenario = model.End_Scenario;
            Game_Scenario = model.Game_Scenario;
            Game_Scenario_Wave = model.Game_Scenario_Wave;
            Idx = model.Idx;
            String_StageTitle = model.String_StageTitle;
            String_StageDec = model.String_StageDec;
            Require_Stage = model.Require_Stage;
            Reward_Item_Idx = model.Reward_Item_Idx;
            Reward_Item_Cnt = model.Reward_Item_Cnt;
            scenarioType = model.scenarioType;
            state = model.state;
        }
    }
}
