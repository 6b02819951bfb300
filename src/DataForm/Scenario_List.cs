/*
 * Scenario list row plus static helpers that classify scenario indices and split stage numbers.
 */
namespace DataForm
{
    public class Scenario_List
    {

        public int Idx;
        public eScenarioType scenarioType;
        public int String_StageTitle;
        public int String_StageDec;
        public int Require_Stage;
        public int Reward_Item_Type_Idx;
        public int Reward_Item_Idx;
        public int Reward_Item_Cnt;

        public int ViewIdx;

        public bool IsNoti;

        public eLibrarySort librarySort;
        public eScenarioState state;


        /// <summary>
        /// Any index up to 10000 counts as main, including 0 and negative values.
        /// </summary>
        public static bool IsMainScenario(int scenarioIdx)
        {

            return scenarioIdx <= 10000 ? true : false;
        }
        /// <summary>
        /// Integer division by 1000 makes 5000 through 5999 hero dungeon indices; these also pass
        /// IsMainScenario.
        /// </summary>
        public static bool IsHeroDungeonScenario(int scenarioIdx)
        {
			int data = scenarioIdx / 1000;
			return 5 == data ? true : false;

		}
        /// <summary>
        /// Stage numbers pack the area and stage as area*100+stage, so 1203 gives area 12 and stage
        /// 3.
        /// </summary>
        public static int GetAreaIdx(int stageNum)
        {
           return stageNum / 100;
        }
              
		public static int GetStageIdx(int stageNum)
		{
			return stageNum % 100;
		}
}
}
