/*
 * Converts summon table rows into DataForm.SummonInfo objects, casting the level type and AI type
 * columns to enums, and keeps them in load order. Set returns early once rows exist. GetData scans
 * linearly and returns the first entry whose Summon_Idx matches, or null.
 */
using System.Collections.Generic;
using DataForm;

namespace DataTable
{
	public class SummonInfo : IDataTable
	{
		List<DataForm.SummonInfo> _data = new List<DataForm.SummonInfo>();

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			if (_data.Count > 0)
				return;

			var structTable = new ZeroFormatterLoader<Model.Summon_Info, Model.Summon_InfoList>();

			// The returned list is ignored; the loop below reads the loader's _Tables, so this
			// call must fill _Tables before the loop runs.
			structTable.Deserialize(eTableDataName.Summon_Info.ToString());
			
			for (var index = 0; index < structTable._Tables.Count; index++)
			{
				Model.Summon_Info d = structTable._Tables[index];

				var data = new DataForm.SummonInfo()
				{
					//소환몬
					Summon_Idx = d.Summon_Idx,
					Summon_Monster_Idx = d.Sommon_Monster_Idx, 
					Summon_Lv_Type_Idx = (eSummonLevelType)d.Summon_Lv_Type_Idx,
					Summon_Lv_Value = d.Summon_Lv_Value,
					Summon_Lv_LevelUp_base = d.Summon_Lv_LevelUp_base,
					Summon_Ai_Type_Idx = (eSummonAIType)d.Summon_Ai_Type_Idx,
					Summon_Position_X = d.Summon_Position_X,
					Summon_Duration = d.Summon_Duration
				};

				_data.Add(data);
			}
		}

		public DataForm.SummonInfo GetData(int index)
		{
			return _data.Find(obj => obj.Summon_Idx == index);
		}
	}
}
