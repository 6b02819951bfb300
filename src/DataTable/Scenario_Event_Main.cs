/*
 * Merges the numbered main scenario event tables and the sub scenario table into one dictionary
 * keyed by event Idx. Each row's type, position and face indices are converted to enums. Set loads
 * main tables 1, 2, 3 and onward until the first missing file, then loads the sub table, and does
 * nothing if events are already loaded.
 */
using System.Collections.Generic;
using Scenario;

namespace DataTable
{
	public class Scenario_Event_Main : IDataTable
	{
		//임시... 이 수치보다 큰 시나리오 번호 들어오면 널 리턴됨.
		const int _MaxMainScenarioCount = 20;

		private Dictionary<int, DataForm.Scenario_Event_Main> _data = new Dictionary<int, DataForm.Scenario_Event_Main>();

		public Scenario_Event_Main() { }

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			if (_data.Count > 0)
				return;

			//서브 시나리오를 제외하고 정해진 시나리오 수(_MaxMainScenarioCount)만큼 반복함.
			for (int i = 0; i < _MaxMainScenarioCount; i++)
			{
				int    scenarioNum = i + 1;
				string tableName   = GetMainScenarioTableName(scenarioNum);
				// Stops at the first gap, so a table numbered after a missing one is never loaded.
				if (false == ZeroFormatterLoader<Model.Scenario_Event_Main, Model.Scenario_Event_MainList>.IsExistFile(tableName))
					break;

				// Each table is added into the same dictionary, so later tables extend the earlier
				// ones.
				SetTable(tableName);
			}

			//서브 시나리오 테이블로딩.
			SetTable(GetSubScenarioTableName());
		}

		public DataForm.Scenario_Event_Main GetData(int scenarioIdx)
		{
			DataForm.Scenario_Event_Main ret = null;
			_data.TryGetValue(scenarioIdx, out ret);
			return ret;
		}

		//가독성이 떨어지지만 형변환을 최대한 사용하지 않기 위해 클래스 변환 부분을 각각 구현.
		private void SetTable(string tableName)
		{
			var loader = new ZeroFormatterLoader<Model.Scenario_Event_Main, Model.Scenario_Event_MainList>();
			var table  = loader.Deserialize(tableName);

			for (int i = 0; i < table.Count; i++)
			{
				DataForm.Scenario_Event_Main data  = new DataForm.Scenario_Event_Main();
				var                         model = table[i];

				data.Idx        = model.Idx;
				data.command    = (eScenarioCmd)model.Type_Idx;
				data.Hero_Idx   = model.Hero_Idx;
				data.Hero_Pos   = (eActorPosition)model.Position_Idx;
				data.Hero_Face  = (eActorEmotion)model.Face_Idx;
				data.Delay      = model.Delay;
				data.Value_1    = model.Value_1;
				data.Value_2    = model.Value_2;
				data.Value_3    = model.Value_3;
				data.Sound_Idx  = model.Sound_Idx;

				// Idx must be unique across every main and sub table merged here, or
				// Dictionary.Add throws.
				_data.Add(data.Idx, data);
			}
		}

		private string GetSubScenarioTableName()
		{
			return eTableDataName.Scenario_Event_Sub.ToString();
		}

		private string GetMainScenarioTableName(int scenarioNum)
		{
			if (scenarioNum == 1)
				return eTableDataName.Scenario_Event_Main.ToString();

			// Scenario 1 uses the bare table name, and later numbers append "0" plus the number,
			// so 2 gives the suffix "02" and 12 gives "012".
			return string.Format(eTableDataName.Scenario_Event_Main.ToString() + $"0{scenarioNum}");
		}
	}
}
