/*
 * Converts main scenario library rows into DataForm records keyed by Idx, tagging each as a main
 * scenario with the default sort and a display position. Callers can take the whole dictionary
 * through GetDic or look up one entry by Idx.
 */
using System.Collections.Generic;

namespace DataTable
{
	public class Scenario_Library_Main_List : IDataTable
	{
		private Dictionary<int, DataForm.Scenario_Library_Main_List> _data = new Dictionary<int, DataForm.Scenario_Library_Main_List>();

		public Scenario_Library_Main_List() { }

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Scenario_Library_Main_List, Model.Scenario_Library_Main_ListList>();
			var table  = loader.Deserialize(eTableDataName.Scenario_Library_Main_List.ToString());

			for(int i=0; i<table.Count; i++)
			{
				DataForm.Scenario_Library_Main_List data  = new DataForm.Scenario_Library_Main_List();
				var                                 model = table[i];

				data.Idx                   = model.Idx;
				data.String_StageTitle     = model.String_StageTitle;
				data.String_StageDec       = model.String_StageDec;
				data.Require_Stage         = model.Require_Stage;
				data.Begin_Scenario        = model.Begin_Scenario;
				data.Game_Scenario         = model.Game_Scenario;
				data.Game_Scenario_Wave	   = model.Game_Scenario_Wave;
				data.End_Scenario          = model.End_Scenario;
				data.Reward_Item_Cnt       = model.Reward_Item_Cnt;
				data.Reward_Item_Idx       = model.Reward_Item_Idx;
				data.Reward_Item_Type_Idx  = model.Reward_Item_Type_Idx;

				// Sort and type are fixed here rather than read from the table.
				data.librarySort           = eLibrarySort.FIRST;
				data.scenarioType          = eScenarioType.main;
				// ViewIdx is the 1-based row position in table order, not the Idx, so the third
				// row gets 3 whatever its Idx.
				data.ViewIdx			   = i + 1;

				// A repeated Idx makes Dictionary.Add throw during loading.
				_data.Add(model.Idx, data);
			}	
		}

		/// <summary>
		/// Returns null when the index is not loaded.
		/// </summary>
		public DataForm.Scenario_Library_Main_List GetData(int index)
		{
			DataForm.Scenario_Library_Main_List ret;
			_data.TryGetValue(index, out ret);
			return ret;
		}

		/// <summary>
		/// Hands out the live dictionary, so callers can change its contents.
		/// </summary>
		public Dictionary<int, DataForm.Scenario_Library_Main_List> GetDic()
		{
			return _data;
		}
	}
}
