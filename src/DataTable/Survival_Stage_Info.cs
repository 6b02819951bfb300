/*
 * Loads survival stages and keeps each raw row keyed by Stage_Idx. Each row is also converted into
 * a DataForm.StageInfo with battle mode Survival_Main and handed to the shared StageInfo table.
 */
using System.Collections.Generic;
using DataForm;

namespace DataTable
{
	public class Survival_Stage_Info : IDataTable
	{
		Dictionary<int, Model.Survival_Stage_Info> _data = new Dictionary<int, Model.Survival_Stage_Info>();
		/// <summary>
		/// Returned by GetStageOffset; this class never applies it to a stage index.
		/// </summary>
		private const int stageoffset = 2000;


		public void Set()
		{
			if (_data.Count > 0)
				return;

			var loader = new ZeroFormatterLoader<Model.Survival_Stage_Info, Model.Survival_Stage_InfoList>();
			var dataList = loader.Deserialize(eTableDataName.Survival_Stage_Info.ToString());
			dataList.ForEach((obj) =>
			{
				var stage_Data = new DataForm.StageInfo()
				{
					Stage_Type_Idx = (eStage_Type)obj.Stage_Type_Idx,
					Battle_Mode_Type_Idx = eBattleModeType.Survival_Main,
					Stage_Idx = obj.Stage_Idx,
					Stage_Time = obj.Survival_Play_Time,
					Play_Time_Star3 = obj.Play_Result_Star3,
					Play_Time_Star2 = obj.Play_Result_Star2,
					Clear_Type_Idx1 = (eClearType)obj.Clear_Type_Idx1,
					Clear_Type_StarVal1 = obj.Clear_Type_StarVal1,
					Clear_Type_Idx2 = (eClearType)obj.Clear_Type_Idx2,
					Clear_Type_StarVal2 = obj.Clear_Type_StarVal2,
					Clear_Type_Idx3 = (eClearType)obj.Clear_Type_Idx3,
					Clear_Type_StarVal3 = obj.Clear_Type_StarVal3,
					
					MapBundleName = obj.Map_Bundle_Name,
					Stage_Map_Resource_Num = obj.Survival_Stage_Map_Resource,
					
					BGResource = obj.BG_Resource,
					BGBundleName = obj.Bg_Bundle_Name,
					Stage_Bgm_Idx = obj.Stage_Bgm_Idx
				};

				// Registration with the StageInfo table happens before the local Add. If a
				// repeated Stage_Idx makes that Add throw, the row has already been registered
				// there.
				GameData.GetTable<StageInfo>().OtherContentAddToStageInfo(stage_Data);
				_data.Add(obj.Stage_Idx, obj);
			});
		}

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public int GetStageOffset()
		{
			return stageoffset;
		}

		/// <summary>
		/// Returns null for unknown stage indices.
		/// </summary>
		public Model.Survival_Stage_Info FindStageInfo(int stageIndex)
		{
			if (_data.ContainsKey(stageIndex))
				return _data[stageIndex];

			return null;
		}
	}
}
