/*
 * Plain holder for one library entry's view position, scenario index, scenario type and sort.
 */
namespace DataTable
{
	public class UI_DATA_LIBRARY
	{
		public int			 viewIdx      = 0;
		public int			 Scenario_Idx = 0;
		public eScenarioType eScenarioType;
		public eLibrarySort  librarySort;
	}
}
