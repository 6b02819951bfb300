/*
 * Indexes quest clear-type rows by their Clear_Type string and offers lookups by that string or,
 * through linear scans, by the numeric Clear_Type_Idx.
 */
using System.Collections.Generic;

namespace DataTable
{
	public class Quest_Clear_Type : IDataTable
	{
		private Dictionary<string, Model.Quest_Clear_Type> _data = new Dictionary<string, Model.Quest_Clear_Type>();

		public Quest_Clear_Type() { }

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		/// <summary>
		/// There is no loaded-data check, so calling Set again without Reset throws from
		/// Dictionary.Add on the first repeated key.
		/// </summary>
		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Quest_Clear_Type, Model.Quest_Clear_TypeList>();
			var table  = loader.Deserialize(eTableDataName.Quest_Clear_Type.ToString());

			table.ForEach(obj => {
				_data.Add(obj.Clear_Type, obj);
			});
		}

		public Model.Quest_Clear_Type GetData(string strClearType)
		{
			if (_data.ContainsKey(strClearType))
			{
				return _data[strClearType];
			}

			return null;
		}

		/// <summary>
		/// Reverse lookup that returns the string key of the first row with this numeric index, or
		/// null.
		/// </summary>
		public string GetData(int clearType)
		{
			foreach (KeyValuePair<string, Model.Quest_Clear_Type> value in _data)
			{
				if(value.Value.Clear_Type_Idx == clearType)
				{
					return value.Key;
				}
			}

			return null;
		}

		/// <summary>
		/// Falls back to eQuestTabType.Daily when no row has this clear index, so an unknown index
		/// looks the same as a real daily one.
		/// </summary>
		public eQuestTabType GetTabIdx(int clearIdx)
		{
			foreach (KeyValuePair<string, Model.Quest_Clear_Type> value in _data)
			{
				if (value.Value.Clear_Type_Idx == clearIdx)
				{
					return (eQuestTabType)value.Value.Quest_Tab_Idx;
				}
			}
			return eQuestTabType.Daily;
		}
	}
}
