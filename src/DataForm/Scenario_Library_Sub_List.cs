/*
 * Fills a scenario sub-list entry from its data table row, copying the three hero requirements and
 * the sub-scenario along with the inherited Scenario_List fields.
 */
using UnityEngine;

namespace DataForm
{
    public class Scenario_Library_Sub_List : Scenario_List
    {
        public int Require_Hero_1;
        public int Require_Hero_2;
        public int Require_Hero_3;
        public int Sub_Scenario;

        /// <summary>
        /// Looks up scenarioIdx in the Scenario_Library_Sub_List table and overwrites this object's
        /// fields with that row's values. If GetData returns null, the first field read throws
        /// NullReferenceException.
        /// </summary>
        public void SetData(int scenarioIdx)
        {
            DataTable.Scenario_Library_Sub_List table = GameData.GetTable<DataTable.Scenario_Library_Sub_List>();
            Scenario_Library_Sub_List temp = table.GetData(scenarioIdx);
            ViewIdx = temp.ViewIdx;
            Sub_Scenario = temp.Sub_Scenario;
            Require_Hero_1 = temp.Require_Hero_1;
            Require_Hero_2 = temp.Require_Hero_2;
            Require_Hero_3 = temp.Require_Hero_3;
            Idx = temp.Idx;
            String_StageTitle = temp.String_StageTitle;
            String_StageDec = temp.String_StageDec;
            Require_Stage = temp.Require_Stage;
            Reward_Item_Idx = temp.Reward_Item_Idx;
            Reward_Item_Cnt = temp.Reward_Item_Cnt;
            scenarioType = temp.scenarioType;
            state = temp.state;
        }
    }
}
