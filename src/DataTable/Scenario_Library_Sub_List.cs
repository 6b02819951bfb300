/*
 * Holds two loaders: stage info rows keyed by Stage_Idx, and sub scenario library rows converted
 * to DataForm records keyed by Idx. The sub list copies the same fields as the main library list
 * plus three required heroes and a sub scenario reference. It tags each entry as a sub scenario
 * with a 1-based view position.
 */
using System.Collections.Generic;

namespace DataTable
{
	public class Scenario_Stage_Info : IDataTable
	{
		private Dictionary<int, Model.Scenario_Stage_Info> _data = new Dictionary<int, Model.Scenario_Stage_Info>();

		public Scenario_Stage_Info() { }

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		/// <summary>
		/// Stage indices must be unique, because a repeat or a second Set without Reset throws from
		/// Dictionary.Add.
		/// </summary>
		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Scenario_Stage_Info, Model.Scenario_Stage_InfoList>();
			var table  = loader.Deserialize(eTableDataName.Scenario_Stage_Info.ToString());

			table.ForEach(obj => {
				_data.Add(obj.Stage_Idx, obj);
			});
		}

		public Model.Scenario_Stage_Info GetData(int index)
		{
			// On a miss, TryGetValue leaves ret at its default, which is returned.
			_data.TryGetValue(index, out var ret);
			return ret;
		}
	}

	public class Scenario_Library_Sub_List : IDataTable
	{
		private Dictionary<int, DataForm.Scenario_Library_Sub_List> _data = new Dictionary<int, DataForm.Scenario_Library_Sub_List>();

		public Scenario_Library_Sub_List() { }

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Scenario_Library_Sub_List, Model.Scenario_Library_Sub_ListList>();
			var table  = loader.Deserialize(eTableDataName.Scenario_Library_Sub_List.ToString());

			for (int i = 0; i < table.Count; i++)
			{
				DataForm.Scenario_Library_Sub_List data  = new DataForm.Scenario_Library_Sub_List();
				var                                model = table[i];

				data.Idx                  = model.Idx;
				data.String_StageTitle    = model.String_StageTitle;
				data.String_StageDec      = model.String_StageDec;
				data.Require_Stage        = model.Require_Stage;
				data.Require_Hero_1       = model.Require_Hero_1;
				data.Require_Hero_2       = model.Require_Hero_2;
				data.Require_Hero_3       = model.Require_Hero_3;
				data.Sub_Scenario         = model.Sub_Scenario;
				data.Reward_Item_Cnt      = model.Reward_Item_Cnt;
				data.Reward_Item_Idx      = model.Reward_Item_Idx;
				data.Reward_Item_Type_Idx = model.Reward_Item_Type_Idx;

				// Sort and type are fixed here, so every entry is marked as a sub scenario.
				data.librarySort          = eLibrarySort.FIRST;
				data.scenarioType         = eScenarioType.sub;
				// ViewIdx counts rows in table order from 1, independent of Idx.
				data.ViewIdx			  = i + 1;

				// A repeated Idx makes Dictionary.Add throw during loading.
				_data.Add(model.Idx, data);
			}
		}

		public DataForm.Scenario_Library_Sub_List GetData(int index)
		{
			DataForm.Scenario_Library_Sub_List ret;
			_data.TryGetValue(index, out ret);
			return ret;
		}

		/// <summary>
		/// Returns the live dictionary rather than a copy.
		/// </summary>
		public Dictionary<int, DataForm.Scenario_Library_Sub_List> GetDic()
		{
			return _data;
		}
	}
}
